/*
 * Holds one exploration's uid, state, level and table id as CryptInt values, together with its
 * character uids and end time. The master row and table row are fetched from DataTableManager by
 * Explore_ID on first access and then cached. Later changes to Explore_ID do not refresh the
 * cache.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExploreInfo	// 네꼬 탐험 정보 클래스
{
	public CryptInt			Explore_Uid = new CryptInt();
	public CryptInt 		Explore_State = new CryptInt();
	public CryptInt 		Explore_Level = new CryptInt();
	public CryptInt			Explore_ID = new CryptInt();
	public List<ulong>		Explore_Character;
	public long				End_Time;
	
	private static_adventure_item	_Adventure_Master;
	private static_adventure_info_item	_Adventure_Table;

	public ExploreInfo(int state, int uid, int level, int exploreid, List<ulong> charlist, long time)
	{
		Explore_State.Value = state;
		Explore_Uid.Value = uid;
		Explore_Level.Value = level;
		Explore_ID.Value = exploreid;
		Explore_Character = charlist;
		End_Time = time;
	}
	
	public static_adventure_item 	Adventure_Master
	{get{
			// A null result is not cached, so the next access queries the table again.
			if(_Adventure_Master != null)
				return _Adventure_Master;

			_Adventure_Master	=	Singletone<DataTableManager>.Instance.adventure_master_DataTable.GetData(Explore_ID.Value);
			return	_Adventure_Master;
		}
	}

	public static_adventure_info_item	Adventure_Table
	{
		get{
			if(_Adventure_Table == null)
				_Adventure_Table = Singletone<DataTableManager>.Instance.adventure_table_DataTable.GetData(Explore_ID.Value);
			return	_Adventure_Table;
		}
	}

	public static_adventure_info_item Get_Explore_Table(int level = -1)
	{
		// -1 means the current level. For example, with Explore_Level 3 the row id comes from
		// Get_Level_ID(3). This result is not cached.
		if(level == -1)
			level = Explore_Level.Value;

		return	Singletone<DataTableManager>.Instance.adventure_table_DataTable.GetData( Adventure_Master.Get_Level_ID(level) );
	}

}

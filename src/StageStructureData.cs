/*
 * Wraps a static_stage_structure_datas_item so that its stage id, background, boss ID lists and
 * wave list can be read and replaced through properties. Get returns the wrapped item itself, not
 * a copy.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageStructureData
{
	public List<int> StageBossIds
	{
		get { return mData.stage_boss_id_list; }
		set { mData.stage_boss_id_list = value; }
	}

	public List<int> ZoneBossIds
	{
		get
		{
			return mData.zone_boss_id_list;
		}
		set
		{
			mData.zone_boss_id_list = value;
		}
	}

	public List<int> MultiBossIds
	{
		get
		{
			return mData.multi_boss_id_list;
		}
		set
		{
			mData.multi_boss_id_list = value;
		}
	}

	public StageStructureData(int stageId)
	: this()
	{
		StageId = stageId;
	}
	
	
	public int StageId
	{
		get { return mData.stage_id; }
		set { mData.stage_id = value; }
	}
	
	public int BackGroundId
	{
		get { return mData.background_id; }
		set { mData.background_id = value; }
	}
	
	public List<int> Waves
	{
	    get { return mData.wave_list; }
		set { mData.wave_list = value; }
	}

	public static_stage_structure_datas_item Get()
	{
		return mData;
	}

	/// <summary>
	/// Private, so every instance is built through the stageId constructor; it creates all four
	/// lists, so they start empty rather than null.
	/// </summary>
	StageStructureData()
	{
		mData = new static_stage_structure_datas_item();
		mData.stage_boss_id_list = new List<int>();
		mData.zone_boss_id_list = new List<int>();
		mData.multi_boss_id_list = new List<int>();
		mData.wave_list = new List<int>();
	}
	
	static_stage_structure_datas_item mData;
}

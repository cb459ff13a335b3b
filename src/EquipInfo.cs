/*
 * EquipInfo pairs a character uid with the uids of the items equipped on it. EquipInfos keeps
 * these entries both in a list, for ordered read-only access, and in a dictionary keyed by
 * character uid, for lookup. Add and Remove update both collections. RefreshData rebuilds the
 * dictionary from the list and raises OnChangeEvent. Removing with delete also drops the equipped
 * items from UserDataManager.ItemInfos.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System; 

public class EquipInfo {
	public ulong character_uid{get; private set;}
	public List<ulong> item_uids{get;private set;}

	public EquipInfo(ulong uid, List<ulong> itemuids)
	{
		this.character_uid		= uid;
		// The caller's list is stored by reference, not copied.
		this.item_uids	= itemuids;
	}

	public void Remove()//삭제할때 아이템 삭제결과
	{
		for(int i = 0; i<item_uids.Count; i++)
		{
			UserDataManager.ItemInfos.Remove(item_uids[i]);
		}
	}

}

public class EquipInfos {
	private List<EquipInfo>				_infos = new List<EquipInfo>();
	private Dictionary<ulong, EquipInfo>	_dictionary = new Dictionary<ulong, EquipInfo>();
	
	public event Action OnChangeEvent;
	
	public ReadOnlyCollection<EquipInfo> List
	{
		get {return _infos.AsReadOnly();}
	}
	
	public void Clear()
	{
		_infos.Clear();
		_dictionary.Clear();
	}
	
	public void Add(EquipInfo Equip_info)
	{
		// The list always gains the entry. A second entry for the same character is logged and
		// left out of the dictionary, so lookups return the first one.
		_infos.Add(Equip_info );
		AddToDictionary(Equip_info );
	}
	
	public void Remove(ulong uid, bool delete)//삭제할때 아이템 삭제결과
	{
		// An unknown character uid is ignored.
		if(!_dictionary.ContainsKey(uid))
			return;

		EquipInfo info = _dictionary[uid];
		if(delete)
		{
			for(int i = 0; i<info.item_uids.Count; i++)
			{
				UserDataManager.ItemInfos.Remove(info.item_uids[i]);
			}
		}
		
		_infos.Remove(info );
		_dictionary.Remove(uid );
	}
	
	public void RefreshData()
	{
		_dictionary.Clear();
		
		// Rebuilding follows list order, so when uids repeat, the first entry wins again.
		foreach(EquipInfo info in _infos)
		{
			AddToDictionary( info );
		}
		
		Util.Invoke(OnChangeEvent );
	}
	
	private void AddToDictionary( EquipInfo Equip_info )
	{
		if(_dictionary.ContainsKey(Equip_info.character_uid ) )
		{
			JJDebug.LogError("Same Character UId " + Equip_info.character_uid);
			return;
		}
		
		_dictionary.Add( Equip_info.character_uid, Equip_info );
	}
	
	public EquipInfo Char_Using_Item (ulong char_uid)
	{
		if(_dictionary.ContainsKey(char_uid ) )
			return _dictionary[char_uid];

		return null;
	}
	
	public bool Check_Use_Item (ulong item_uid, ulong char_uid)
	{
		// True only when a character other than char_uid has the item equipped. Entries kept only
		// in the list are not checked.
		foreach(KeyValuePair<ulong, EquipInfo> info in _dictionary )
		{
			if(info.Value.item_uids.Contains(item_uid ) && info.Key != char_uid)
			{
				return true;
			}
		}
		
		return false;
	}
	
	public ulong Check_Use_Item (ulong item_uid)
	{
		foreach(KeyValuePair<ulong, EquipInfo> info in _dictionary )
		{
			if(info.Value.item_uids.Contains(item_uid ))
			{
				return info.Key;
			}
		}
		
		// 0 is returned when no character has the item, so 0 doubles as "not equipped".
		return 0;
	}
}

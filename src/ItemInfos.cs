/*
 * Keeps equipment items in a list and in a dictionary keyed by UId. Add writes to both, and a
 * repeated UId is left out of the dictionary with a logged error. SortList reorders the list in
 * place and returns that same list, so callers receive the live list. Get_Item_Dic creates UI
 * thumbnails under a parent in rows of 15 and maps each UId to its Item_Equip component.
 * RefreshData rebuilds the dictionary and then raises OnChangeEvent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ST_Debug;
using SRNetwork;
using UnityEngine;

public class ItemInfos
{
    public bool CurrentSubSort = false;

    private SORT_INDEX[] SortyArray;

    /// <summary>
    /// Starts at BASE, so the first SortList call with one of the handled types always sorts.
    /// </summary>
    public SORT_INDEX CurrentMainSort = SORT_INDEX.BASE;
    List<ItemInfo> _infos = new List<ItemInfo>();
    Dictionary<ulong, ItemInfo> _dictionary = new Dictionary<ulong, ItemInfo>();
    public event System.Action OnChangeEvent;
    public ReadOnlyCollection<ItemInfo> List { get { return _infos.AsReadOnly(); } }

    public void Clear()
    {
        _infos.Clear();
        _dictionary.Clear();
    }

    public void Add(ItemInfo equip_Info)
    {
        _infos.Add(equip_Info);
        AddToDictionary(equip_Info);
    }


    public void Add(List<REquipInfo> equip_Infos)
    {
        for (int i = 0; i < equip_Infos.Count; i++)
        {
            ItemInfo info = new ItemInfo(equip_Infos[i]);
            Add(info);
        }
    }

    public void Remove(ulong itemuid)
    {
        // A uid of 0 is ignored. Any other uid that is missing from the dictionary throws
        // KeyNotFoundException through the indexer.
        if(itemuid == 0)
        {
            return;
        }
        Remove(_dictionary[itemuid]);
    }
    public void Remove(ItemInfo equip_Info)
    {
        _infos.Remove(equip_Info);
        _dictionary.Remove(equip_Info.UId);
    }

    public void SetNew()
    {
        // Clears isNew on every item in the dictionary.
        foreach (var item in _dictionary)
        {
            item.Value.Set_New();
        }
    }
    public ItemInfo GetData(ulong equip_Uid)
    {
        if (_dictionary.ContainsKey(equip_Uid) == false)
        {
            // Logs the error and returns null for an unknown uid.
            JJDebug.LogError("Invalid Item UId : " + equip_Uid);
            return null;
        }
        return _dictionary[equip_Uid];
    }

    public void RefreshData()
    {
        _dictionary.Clear();

        foreach (ItemInfo info in _infos)
        {
            this.AddToDictionary(info);
        }

        Util.Invoke(OnChangeEvent);
    }

    void AddToDictionary(ItemInfo equip_Info)
    {
        if (_dictionary.ContainsKey(equip_Info.UId) == true)
        {
            JJDebug.LogError("Same Equip Item UId " + equip_Info.UId);
            return;
        }

        _dictionary.Add(equip_Info.UId, equip_Info);
    }

    public Dictionary<ulong, Item_Equip> Get_Item_Dic(Transform parent, List<ItemInfo> itemlist)
    {
        Dictionary<ulong, Item_Equip> listitem = new Dictionary<ulong, Item_Equip>();
        if(itemlist == null)
        {
            // A null list means all stored items, in their current order.
            itemlist = this._infos;
        }
        int valuecount = 15;
        // Ceiling division: 31 items give 31 / 15 = 2 full rows, plus 1 for the remainder, so 3
        // rows.
        int linecount = (itemlist.Count / valuecount) + (itemlist.Count % valuecount == 0 ? 0 : 1);
        for (int i = 0; i < linecount; i++)
        {
            GameObject line = ResourceManager.Instance.Prefab_Create("prefab_ui_Item_characterthumb", false) as GameObject;
            Util.LinkTransform(parent, line.transform);
            for (int j = 0; j < valuecount; j++)
            {

                int index = i * valuecount + j;
                if (index >= itemlist.Count)
                {
                    break;
                }
                Item_Equip obj = Item_Equip.Create_Item(itemlist[index], line.transform, Vector3.zero, new Vector3(0.7f, 0.7f, 0.7f)).GetComponent<Item_Equip>();
                // Dictionary.Add throws if itemlist holds the same UId twice.
                listitem.Add(itemlist[index].UId, obj);
            }
        }
        return listitem;
    }

    public List<ItemInfo> SortList(SORT_INDEX sorttype, bool subsort)
    {
        // A new sort type rebuilds the key order, sorts ascending and then reverses if subsort is
        // set. The same sort type does not sort again: it reverses the current order only when the
        // direction flips.
        if (this.CurrentMainSort != sorttype)
        {
            this.CurrentMainSort = sorttype;
            this.CurrentSubSort = subsort;
            switch (this.CurrentMainSort)
            {
                case SORT_INDEX.GETTIME:
                    SortyArray = new SORT_INDEX[] { SORT_INDEX.GETTIME, SORT_INDEX.ATTACK, SORT_INDEX.HP, SORT_INDEX.SPEED, SORT_INDEX.RARITY };
                    break;
                case SORT_INDEX.ATTACK:
                    SortyArray = new SORT_INDEX[] { SORT_INDEX.ATTACK, SORT_INDEX.HP, SORT_INDEX.SPEED, SORT_INDEX.RARITY };
                    break;
                case SORT_INDEX.HP:
                    SortyArray = new SORT_INDEX[] { SORT_INDEX.HP, SORT_INDEX.ATTACK, SORT_INDEX.SPEED, SORT_INDEX.RARITY };
                    break;
                case SORT_INDEX.SPEED:
                    SortyArray = new SORT_INDEX[] { SORT_INDEX.SPEED, SORT_INDEX.ATTACK, SORT_INDEX.HP, SORT_INDEX.RARITY };
                    break;
                case SORT_INDEX.RARITY:
                    SortyArray = new SORT_INDEX[] { SORT_INDEX.RARITY, SORT_INDEX.ATTACK, SORT_INDEX.HP, SORT_INDEX.SPEED };
                    break;
            }

            this._infos.Sort((x, y) =>
            {
                // Rebuilds both key strings on every comparison and orders by string comparison.
                // Ties then fall through to the later fields in SortyArray.
                return x.Sortvalue(SortyArray).CompareTo(y.Sortvalue(SortyArray));
            });

            if (this.CurrentSubSort == true)
            {
                this._infos.Reverse();
            }
        }
        else
        {
            if (this.CurrentSubSort != subsort)
            {
                this._infos.Reverse();
                this.CurrentSubSort = subsort;
            }
        }
        return this._infos;
    }
}

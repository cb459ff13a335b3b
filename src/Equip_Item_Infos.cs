/*
 * Turns a comma-separated slot string into two lists with one entry per slot. equip_status keeps
 * each slot's raw integer, and equip_infos keeps the resolved ItemInfo, or null where there is
 * none. The values 0 and -1 mark slots that hold no item. The first constructor resolves items
 * through UserDataManager.ItemInfos, and the second builds new ItemInfo objects from matching
 * REquipInfo entries. The getters read both lists by slot index. isSuitableSlot controls when an
 * item's data may be read, for example by getEquipSkillIndex.
 */
using System;
using System.Collections.Generic;
using SRNetwork;
using UnityEngine;
/// <summary>
/// 캐릭터 장착 장비 정보
/// </summary>
public class Equip_Item_Infos
{
    List<int> equip_status= new List<int>();

    List<ItemInfo> equip_infos = new List<ItemInfo>();

    public Equip_Item_Infos(string equips)
    {
        // For example, "12,0,-1" gives statuses [12, 0, -1] and items [item 12, null, null].
        // Convert.ToInt32 throws on any piece that is not numeric.
        string[] equiparray = equips.Split(',');
        equip_status.Clear();
        equip_infos.Clear();
        for (int i = 0; i < equiparray.Length; i++)
        {
            int _key =  Convert.ToInt32(equiparray[i]);
            equip_status.Add(_key);
            if(_key == 0 || _key == -1)
            {
                equip_infos.Add(null);
            }
          
            else
            {
                equip_infos.Add(UserDataManager.ItemInfos.GetData((ulong)_key));
            }


        }

    }
    public Equip_Item_Infos(string equips,List<REquipInfo> equipinfo)
    {
        string[] equiparray = equips.Split(',');
        equip_status.Clear();
        equip_infos.Clear();
        for (int i = 0; i < equiparray.Length; i++)
        {
            int _key = Convert.ToInt32(equiparray[i]);
            equip_status.Add(_key);

            if (_key == 0 || _key == -1)
            {
                equip_infos.Add(null);
            }
            else
            {
                // When no entry matches, the slot holds null and counts as empty, so slot indexes
                // stay in step with equip_status.
                for (int s = 0; s < equipinfo.Count; s++)
                {
                    // Matches the slot key against each entry's equip_key. The first match wins.
                    if (_key == (long)equipinfo[s].equip_key)
                    {
                        equip_infos.Add(new ItemInfo(equipinfo[s]));
                        break;
                    }
                }
                if (equip_infos.Count < equip_status.Count)
                    equip_infos.Add(null);


            }


        }

    }

    /// <summary>
    /// Leaves both lists empty, so Equip_Count is 0 and Get_Slot_Status returns -2 for any index.
    /// </summary>
    public Equip_Item_Infos()
    {

    }

    /// <summary>
    /// Counts every slot, including the null ones.
    /// </summary>
    public int Equip_Count
    {
        get
        {
            return equip_infos.Count;
        }
    }
    public int[] Get_Equip_Values()
    {
        // The fixed order is attack, defend, hp, lucky, speed, sp, active_value. Null slots are
        // skipped, so two items with attack 10 and 15 give value[0] = 25.
        int[] value = new int[7];
        for (int i = 0; i < equip_infos.Count; i++)
        {
            if (equip_infos[i] == null)
                continue;
            value[0] = value[0] + equip_infos[i].Attack.Value;
            value[1] = value[1] + equip_infos[i].Defend.Value;
            value[2] = value[2] + equip_infos[i].Hp.Value;
            value[3] = value[3] + equip_infos[i].Lucky.Value;
            value[4] = value[4] + equip_infos[i].Speed.Value;
            value[5] = value[5] + equip_infos[i].sp.Value;
            value[6] = value[6] + equip_infos[i].active_value.Value;

        }
        return value;

    }

    public ItemInfo Get_ItemInfo(int index)
    {
        // Has no range check, so an index outside the list throws ArgumentOutOfRangeException.
        return equip_infos[index];
    }
    /// <summary>
    /// 슬롯에 장비 장착
    /// </summary>
    public void Set_Iteminfo(int index, ItemInfo registitem)
    {
        // Replaces only the item. The slot's equip_status entry is left unchanged.
        equip_infos[index] = registitem;
    }
    /// <summary>
    /// 장비장착 가능여부
    /// </summary>
    public int Get_Slot_Status(int index)
    {
        // Returns -2 for an index out of range. Otherwise it returns the raw slot value, which
        // includes 0 and -1.
        if(index < 0 || equip_status.Count <= index)
        {
            return -2;
        }
        return equip_status[index];
    }

    public ulong Get_Slot_Uid(int index)
    {
        // Returns 0 for an empty slot.
        return equip_infos[index] == null ? 0 : equip_infos[index].UId;
    }

    /// <summary>
    /// 장비 슬롯 스킬 id, 0보다 큰 수는 실제 스킬.
    /// </summary>
    /// <param name="index">아이템 슬롯 인덱스 0~</param>
    /// <returns>0보다 크면 실제 스킬</returns>
    public int getEquipSkillIndex(int index)
    {
        int skillId = 0;

        if(!isSuitableSlot(index))
        {
            return skillId;
        }

        // Reached only after isSuitableSlot has confirmed that the slot's item is not null, so
        // reading Item_Data here cannot hit a null item.
        skillId = equip_infos[index].Item_Data.skill_id;

        return skillId;
    }

    public bool isSuitableSlot(int index)
    {
        bool isSuit = false;

        // The null and range checks come before any indexing. equip_infos is indexed with the
        // bound from equip_status, which depends on both constructors keeping the two lists the
        // same length.
        if(equip_status == null || 0 > index || equip_status.Count <= index || equip_infos[index] == null || equip_status[index] == 0 || equip_status[index] == -1)
        {
            return isSuit;
        }

        isSuit = true;

        return isSuit;
    }
}

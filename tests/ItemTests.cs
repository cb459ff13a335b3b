/*
 * Checks ItemInfo stats, levels and the exp bar for server and reward records. Also checks
 * ItemInfos lookup, removal, sorting and row building, equipped slot strings, and the EquipInfos
 * map of characters to items. Lookups and change events update only on RefreshData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SRNetwork;
using UnityEngine;
using Xunit;
using S = SORT_INDEX;

public class ItemTests : GameTest
{
	/// <summary>
	/// Builds a server equip record with defence at attack + 1, 175 exp, luck and sp of 1, and the
	/// equipped flag. day sets the creation date used by the get-time sort.
	/// </summary>
	static REquipInfo R(ulong k, int id, int lv, int atk, int hp, int spd, int day = 1) => new REquipInfo { equip_key = k, equip_id = id, level = lv, exp = 175,
		atk = atk, def = atk + 1, hp = hp, speed = spd, luck = 1, sp = 1, is_equiped = "y", create_date = new DateTime(2020, 1, day) };

	/// <summary>
	/// A bare item with only a uid and equip id 1001.
	/// </summary>
	static ItemInfo I(ulong uid) => new ItemInfo(uid, 1001, 0, 0, 0, 0, 0, 0, 0);

	[Fact]
	public void ItemStatsLevelsAndExpBar()
	{
		var i = new ItemInfo(R(50, 1001, 2, 10, 20, 1));
		// The shown stats are above the record's values: attack 10 and defence 11 both read 13, hp
		// 20 reads 25, and speed, luck and sp read 2.
		Assert.Equal(new[] { 13, 13, 25, 2, 2, 2 }, new[] { i.Attack, i.Defend, i.Hp, i.Speed, i.Lucky, i.sp }.Select(c => c.Value));
		Assert.True(i.isRegist);
		// At level 2 with 175 exp, the next level needs 250 and the bar reads 0.5.
		Assert.Equal(250, i.Next_Exp);
		Assert.Equal(0.5f, i.Next_ExpBar_Vale());
		Assert.False(i.Check_Max_Level());
		// Level 4 is the max for this equip. It pins the bar at 1 and raises attack to 19.
		i.Set_Level(4, 0);
		Assert.True(i.Check_Max_Level());
		Assert.Equal(1f, i.Next_ExpBar_Vale());
		Assert.Equal(19, i.Attack.Value);
		// Below max_level, equip_exp holds the next level, so the bar stays within 0 to 1.
		foreach (var m in Singletone<DataTableManager>.Instance.equip_master_DataTable.List)
			for (int lv = 1; lv < m.max_level; lv++)
			{
				var e = new ItemInfo(1, m.equip_id, 0, 0, 0, 0, 0, 0, 0);
				// Setting the level first fills Next_Exp for that level, and the second call then
				// uses it for the exp.
				e.Set_Level(lv, 0);
				e.Set_Level(lv, e.Next_Exp - 1);
				Assert.InRange(e.Next_ExpBar_Vale(), 0f, 1f);
			}

		// A reward becomes a level-1 item with its key as uid, its attack and hp, 150 exp to the
		// next level and the new flag set.
		var r = new ItemInfo(new RReward { id = 1002, key = 60, atk = 4, hp = 9 });
		Assert.Equal(1, r.Level.Value);
		Assert.Equal(4, r.Attack.Value);
		Assert.Equal(9, r.Hp.Value);
		Assert.Equal(150, r.Next_Exp);
		Assert.True(r.isNew);

		// ItemInfos finds items by uid and ignores removal of an unknown uid. It raises
		// OnChangeEvent only on RefreshData, not on Add, SetNew or Remove.
		var l = new ItemInfos();
		int changed = 0;
		l.OnChangeEvent += () => changed++;
		l.Add(i);
		l.Add(r);
		Assert.Same(r, l.GetData(60));
		Assert.Null(l.GetData(99));
		l.SetNew();
		Assert.False(r.isNew);
		l.Remove(0);
		l.Remove(50);
		Assert.Null(l.GetData(50));
		Assert.Equal(new[] { r }, l.List);
		l.RefreshData();
		Assert.Equal(1, changed);
	}

	[Fact]
	public void SortListByEachKeyBothWays()
	{
		var l = new ItemInfos();
		l.Add(new List<REquipInfo> { R(1, 1003, 1, 3, 2, 1, 1), R(2, 1002, 1, 1, 3, 3, 2), R(3, 1001, 1, 2, 1, 2, 3) });
		// The expected uid orders when passing false; true must give each one reversed. Creation
		// days 1 to 3 follow uids 1 to 3, and RARITY's 3, 2, 1 follows equip ids 1001 to 1003.
		var asc = new Dictionary<S, ulong[]> { { S.GETTIME, new ulong[] { 1, 2, 3 } }, { S.ATTACK, new ulong[] { 2, 3, 1 } },
			{ S.HP, new ulong[] { 3, 1, 2 } }, { S.SPEED, new ulong[] { 1, 3, 2 } }, { S.RARITY, new ulong[] { 3, 2, 1 } } };
		foreach (var k in asc)
		{
			Assert.Equal(k.Value.Reverse(), l.SortList(k.Key, true).Select(x => x.UId));
			Assert.Equal(k.Value, l.SortList(k.Key, false).Select(x => x.UId));
		}
	}

	[Fact]
	public void ItemDicBuildsRowsOf15()
	{
		// Each row holds at most 15 items, so 31 items make rows of 15, 15 and 1.
		EngineHost.RegisterPrefab("Prefab/UI/prefab_ui_Item_characterthumb.prefab", () => new GameObject("row"));
		EngineHost.RegisterPrefab("Prefab/UI/prefab_ui_Item_equip.prefab", () => new GameObject("item", typeof(Item_Equip)));
		Make<ResourceManager>();
		var l = new ItemInfos();
		for (ulong u = 1; u <= 31; u++)
			l.Add(I(u));
		var parent = new GameObject("p").transform;
		// The result is keyed by uid. Each entry holds the stored ItemInfo and sits under the row
		// it landed in.
		var d = l.Get_Item_Dic(parent, null);
		Assert.Equal(31, d.Count);
		Assert.Equal(new[] { 15, 15, 1 }, new[] { 0, 1, 2 }.Select(n => parent.GetChild(n).childCount));
		Assert.Same(l.GetData(31), d[31].Info);
		Assert.Same(parent.GetChild(2), d[31].transform.parent);
	}

	[Fact]
	public void EquippedSlots()
	{
		UserDataManager.ItemInfos = new ItemInfos();
		var rs = new List<REquipInfo> { R(5, 1002, 1, 4, 10, 2), R(6, 1001, 2, 10, 20, 1) };
		UserDataManager.ItemInfos.Add(rs);
		// Both constructors, with and without the record list, must read the slot string the same
		// way.
		foreach (var s in new[] { new Equip_Item_Infos("0,5,-1,6"), new Equip_Item_Infos("0,5,-1,6", rs) })
		{
			Assert.Equal(4, s.Equip_Count);
			// The sums equal uid 6's shown stats (13, 13, 25, 2, 2, 2) plus 4, 5, 10, 1, 2, 1 from
			// uid 5, with a final 0.
			Assert.Equal(new[] { 17, 18, 35, 3, 4, 3, 0 }, s.Get_Equip_Values());
			// Indexes outside 0 to 3 give -2. The others return the string's entries: 0, 5, -1 and
			// 6. Only slot 1 reports a skill index, 7.
			Assert.Equal(new[] { -2, 0, 5, -1, 6, -2 }, new[] { -1, 0, 1, 2, 3, 4 }.Select(s.Get_Slot_Status));
			Assert.Equal(new[] { 0, 0, 7, 0, 0, 0 }, new[] { -1, 0, 1, 2, 3, 4 }.Select(s.getEquipSkillIndex));
			Assert.Equal(6ul, s.Get_Slot_Uid(3));
		}
		// Uid 9 matches no item and reads as 0, while 6 is kept.
		foreach (var s in new[] { new Equip_Item_Infos("9,6"), new Equip_Item_Infos("9,6", rs) })
			Assert.Equal(new[] { 0ul, 6ul }, new[] { 0, 1 }.Select(s.Get_Slot_Uid));
	}

	[Fact]
	public void CharacterEquipment()
	{
		var items = UserDataManager.ItemInfos = new ItemInfos();
		for (ulong u = 1; u <= 4; u++)
			items.Add(I(u));
		var l = new EquipInfos();
		int changed = 0;
		l.OnChangeEvent += () => changed++;
		// a2 repeats character 10. Lookups return the first entry, a, until RefreshData rebuilds
		// them.
		EquipInfo a = new EquipInfo(10, new List<ulong> { 1, 2 }), b = new EquipInfo(20, new List<ulong> { 3 }), a2 = new EquipInfo(10, new List<ulong> { 4 });
		l.Add(a);
		l.Add(b);
		l.Add(a2);
		Assert.Same(a, l.Char_Using_Item(10));
		// Check_Use_Item(uid) returns the character using the item, or 0 if none. With a character
		// id it is true only when another character holds the item.
		Assert.Equal(10ul, l.Check_Use_Item(2));
		Assert.Equal(20ul, l.Check_Use_Item(3));
		Assert.Equal(0ul, l.Check_Use_Item(4));
		Assert.False(l.Check_Use_Item(1, 10));
		Assert.True(l.Check_Use_Item(1, 20));
		// Removing with false keeps the character's items in ItemInfos. With true, items 1 and 2
		// are deleted from it.
		l.Remove(20, false);
		Assert.Null(l.Char_Using_Item(20));
		Assert.NotNull(items.GetData(3));
		l.Remove(10, true);
		Assert.Null(items.GetData(1));
		Assert.Null(items.GetData(2));
		// As with items, the change event fires only on RefreshData.
		Assert.Equal(0, changed);
		l.RefreshData();
		Assert.Equal(1, changed);
		Assert.Same(a2, l.Char_Using_Item(10));
	}
}

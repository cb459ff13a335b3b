/*
 * Checks the id lookups of the friend, stage, wave and explore lists and the arrays a wave
 * flattens into. In each list, GetData serves only what Init, Remapping or Add has mapped.
 * Duplicate ids resolve to the first entry.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ListTests : GameTest
{
	[Fact]
	public void FriendsLookupRefusesDuplicates()
	{
		var l = new FriendInfos();
		int changed = 0;
		l.OnChangeEvent += () => changed++;
		// a2 repeats uid 1. Add keeps all three in the list, but GetData keeps returning a.
		FriendInfo a = new FriendInfo(1, "a", 1, "", "a", 0, null), b = new FriendInfo(2, "b", 1, "", "b", 0, null), a2 = new FriendInfo(1, "a2", 1, "", "a2", 0, null);
		l.Add(a);
		l.Add(b);
		l.Add(a2);
		Assert.Equal(new[] { a, b, a2 }, l.List);
		Assert.Same(a, l.GetData(1));
		Assert.Same(b, l.GetData(2));
		Assert.Null(l.GetData(3));
		// Removing a drops its lookup. Only Remapping raises the change event and maps uid 1 to
		// a2.
		l.Remove(a);
		Assert.Null(l.GetData(1));
		Assert.Equal(0, changed);
		l.Remapping();
		Assert.Equal(1, changed);
		Assert.Same(a2, l.GetData(1));
	}

	[Fact]
	public void StageAndWaveLayouts()
	{
		// A new stage has empty wave and boss lists. BackGroundId and stage_id read through the
		// record Get returns.
		var s = new StageStructureData(5);
		Assert.Empty(s.Waves);
		Assert.Empty(s.StageBossIds);
		Assert.Empty(s.ZoneBossIds);
		Assert.Empty(s.MultiBossIds);
		s.Get().background_id = 9;
		Assert.Equal(9, s.BackGroundId);
		Assert.Equal(5, s.Get().stage_id);

		var w = new WaveStruntureData(3);
		w.Monsters.Add(new StageMonsterData { MonsterId = 11, Pos = Vector3.one });
		w.Gimmicks.Add(new StageGimmickData { GimmickId = 21, Pos = Vector3.up, Rot = Vector3.right });
		w.Gimmicks.Add(new StageGimmickData { GimmickId = 22, LinkIndex = 0 });
		// Update flattens monsters and gimmicks into parallel arrays, and a second call adds no
		// duplicates. Unset positions and rotations read as zero and an unset link as -1.
		w.Update();
		w.Update();
		var r = w.Get();
		Assert.Equal(new[] { 11 }, r.monster_id_list);
		Assert.Equal(new[] { Vector3.one }, r.monster_pos_list);
		Assert.Equal(new[] { 21, 22 }, r.gimmick_id_list);
		Assert.Equal(new[] { Vector3.up, Vector3.zero }, r.gimmick_pos_list);
		Assert.Equal(new[] { Vector3.right, Vector3.zero }, r.gimmick_rot_list);
		Assert.Equal(new[] { -1, 0 }, r.gimmick_link_index_list);

		var ss = new StageStructureDatas();
		var s2 = new StageStructureData(5);
		// Two stages share id 5. GetData finds nothing before Init and then returns the first one
		// added. Clear empties both the list and the lookup.
		ss.List.AddRange(new[] { s, s2, new StageStructureData(6) });
		Assert.Null(ss.GetData(5));
		ss.Init();
		Assert.Same(s, ss.GetData(5));
		Assert.Null(ss.GetData(7));
		ss.Clear();
		Assert.Empty(ss.List);
		Assert.Null(ss.GetData(5));

		var ws = new WaveStructureDatas();
		// The waves follow the same rules: duplicate id 3 resolves to the first after Init.
		ws.List.AddRange(new[] { w, new WaveStruntureData(3) });
		Assert.Null(ws.GetData(3));
		ws.Init();
		Assert.Same(w, ws.GetData(3));
		Assert.Null(ws.GetData(4));
		ws.Clear();
		Assert.Empty(ws.List);
		Assert.Null(ws.GetData(3));
	}

	[Fact]
	public void ExploreStatesAndTables()
	{
		var l = new ExploreInfos();
		ExploreInfo a = new ExploreInfo(1, 1, 2, 1, new List<ulong> { 100 }, 0), b = new ExploreInfo(0, 2, 1, 2, new List<ulong> { 200 }, 0);
		l.Add(a);
		l.Add(b);
		Assert.Same(b, l.GetData(2));
		// Item 100 of a counts as exploring and item 200 of b does not, until Explore_State sets b
		// to 2. State 3 clears it again, and removing a clears item 100.
		Assert.True(l.Check_Explore(100));
		Assert.False(l.Check_Explore(200));
		l.Explore_State(2, 2);
		Assert.True(l.Check_Explore(200));
		l.Explore_State(2, 3);
		Assert.False(l.Check_Explore(200));
		l.Remove(a);
		Assert.Null(l.GetData(1));
		Assert.False(l.Check_Explore(100));
		Assert.Equal(new[] { b }, l.List);

		// a resolves to table row 102 with time 60. With an argument, the reward id is 13 for a
		// with 3 and 22 for b with 2.
		Assert.Equal(102, a.Get_Explore_Table().id);
		Assert.Equal(60, a.Get_Explore_Table().time);
		Assert.Equal(13, a.Get_Explore_Table(3).reward_id);
		Assert.Equal(22, b.Get_Explore_Table(2).reward_id);
	}
}

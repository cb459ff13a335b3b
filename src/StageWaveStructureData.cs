/*
 * Defines editable wave contents. WaveStruntureData keeps monster and gimmick entries as objects,
 * and in Update flattens them into the parallel ID, position, rotation and link-index lists of the
 * wrapped static_wave_structure_datas_item that Get returns. StageGimmickData and StageMonsterData
 * hold each placed entry together with its scene object and scores.
 */
using UnityEngine;
using System.Collections.Generic;


public class WaveStruntureData
{
	public List<StageGimmickData> Gimmicks = new List<StageGimmickData>();
	public List<StageMonsterData> Monsters = new List<StageMonsterData>();
	public bool IsToggle;
	public Transform GimmicksRoot;
	public Transform MonstersRoot;

	public WaveStruntureData(int waveId)
		: this()
	{
		WaveId = waveId;
	}

	public int WaveId
	{
		get { return mData.wave_id; }
		set { mData.wave_id = value; }
	}

	WaveStruntureData()
	{
		mData = new static_wave_structure_datas_item();
		mData.monster_id_list = new List<int>();
		mData.monster_pos_list = new List<Vector3>();
		mData.gimmick_id_list = new List<int>();
		mData.gimmick_pos_list = new List<Vector3>();
		mData.gimmick_rot_list = new List<Vector3>();
		mData.gimmick_link_index_list = new List<int>();
	}
	
	public static_wave_structure_datas_item Get()
	{
		return mData;
	}

	/// <summary>
	/// Rebuilds every list from scratch so the parallel lists match in length and order: index i of
	/// the monster id and position lists describes Monsters[i], and the same holds for the four
	/// gimmick lists. Edits to Monsters or Gimmicks reach the wrapped item only when this runs.
	/// </summary>
	public void Update()
	{
		mData.monster_id_list.Clear();
		mData.monster_pos_list.Clear();
		mData.gimmick_id_list.Clear();
		mData.gimmick_pos_list.Clear();
		mData.gimmick_rot_list.Clear();
		mData.gimmick_link_index_list.Clear();

		foreach (var monster in Monsters)
		{
			mData.monster_id_list.Add(monster.MonsterId);
			mData.monster_pos_list.Add(monster.Pos);
		}

		foreach (var gimmick in Gimmicks)
		{
			mData.gimmick_id_list.Add(gimmick.GimmickId);
			mData.gimmick_pos_list.Add(gimmick.Pos);
			mData.gimmick_rot_list.Add(gimmick.Rot);
			mData.gimmick_link_index_list.Add(gimmick.LinkIndex);
		}
	}
	
	static_wave_structure_datas_item mData;
}

/// <summary>
/// Update copies only GimmickId, Pos, Rot and LinkIndex into the wrapped item; the scores, Scale
/// and GimmickObj stay here.
/// </summary>
public class StageGimmickData
{
	public int GimmickId;
	public Vector3 Pos;
	public Vector3 Rot;
	public GameObject GimmickObj;
	public int HitScore;
	public int BreakScore;
	public int LinkIndex = -1;
	public float Scale = 1;
}

public class StageMonsterData
{
	public int MonsterId;
	public Vector3 Pos;
	public int HitScore;
	public int KillScore;
	public GameObject MonsterObj;
	public bool IsSelected;
}

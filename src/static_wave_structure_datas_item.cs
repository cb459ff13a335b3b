/*
 * A wave row: monster ids and positions, gimmick ids with positions and rotations, and gimmick
 * link indexes.
 */
using System.Collections.Generic;
using UnityEngine;

public class static_wave_structure_datas_item
{
	public int wave_id;
	public List<int> monster_id_list;
	public List<Vector3> monster_pos_list;
	public List<int> gimmick_id_list;
	public List<Vector3> gimmick_pos_list;
	public List<Vector3> gimmick_rot_list;
	public List<int> gimmick_link_index_list;
}

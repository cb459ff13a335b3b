/*
 * A stage row: background id plus id lists for stage, zone and multi bosses, and waves.
 */
using System.Collections.Generic;

public class static_stage_structure_datas_item
{
	public int stage_id;
	public int background_id;
	public List<int> stage_boss_id_list;
	public List<int> zone_boss_id_list;
	public List<int> multi_boss_id_list;
	public List<int> wave_list;
}

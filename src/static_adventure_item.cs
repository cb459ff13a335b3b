using System.Collections.Generic;

/// <summary>
/// An adventure_master row: the adventure_table id of each exploration level, level 1 first.
/// </summary>
public class static_adventure_item
{
	public int adventure_id;
	public List<int> level_id_list;

	public int Get_Level_ID(int level)
	{
		return level_id_list[level - 1];
	}
}

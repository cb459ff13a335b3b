using System.Collections.Generic;

/// <summary>
/// A fieldlevel_table row: a slot prize for one field level, its weight and what it gives.
/// </summary>
public class static_fieldlevel_item
{
	public int fieldlevel_id;
	public int level;
	public int fieldlevel_type;
	public int probability_list;
	public int cost_amount;
	public int skill_id;
	public int score;
}

public class fieldlevel_table_DataTable : DataTable<static_fieldlevel_item>
{
	public fieldlevel_table_DataTable() : base("fieldlevel_table")
	{
	}

	public List<static_fieldlevel_item> GetLevelList(int level)
	{
		return List.FindAll(x => x.level == level);
	}
}

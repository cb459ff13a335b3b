/// <summary>
/// An equip_exp row: the total experience needed to reach a level, per rarity.
/// </summary>
public class static_equip_exp_item
{
	public int id;
	public int rarity_id;
	public int level;
	public int exp;
}

public class equip_exp_DataTable : DataTable<static_equip_exp_item>
{
	public equip_exp_DataTable() : base("equip_exp")
	{
	}

	public int Get_Exp(int rarity, int level)
	{
		static_equip_exp_item row = List.Find(x => x.rarity_id == rarity && x.level == level);
		return row == null ? 0 : row.exp;
	}
}

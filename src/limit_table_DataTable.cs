/// <summary>
/// A limit_table row: what each level adds to the stats of one equipment type and rarity.
/// </summary>
public class static_limit_item
{
	public int id;
	public UPGRADE_TYPE type;
	public int equip_type;
	public int rarity_id;
	public int atk;
	public int def;
	public int hp;
	public int luk;
	public int spd;
	public int sp;
}

public class limit_table_DataTable : DataTable<static_limit_item>
{
	public limit_table_DataTable() : base("limit_table")
	{
	}

	public static_limit_item Get_Level_Value(UPGRADE_TYPE type, int equipType, int rarity)
	{
		return List.Find(x => x.type == type && x.equip_type == equipType && x.rarity_id == rarity);
	}
}

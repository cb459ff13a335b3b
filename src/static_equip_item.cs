/// <summary>
/// An equip_master row.
/// </summary>
public class static_equip_item
{
	public int equip_id;
	public int equip_type;
	public int rarity_id;
	public int max_level;
	public int skill_id;
}

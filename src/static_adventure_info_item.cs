/// <summary>
/// An adventure_table row: one exploration level's length in minutes and its reward.
/// </summary>
public class static_adventure_info_item
{
	public int id;
	public int time;
	public int reward_id;
}

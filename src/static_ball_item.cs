/// <summary>
/// A ball_master row: the highest boost level of each target.
/// </summary>
public class static_ball_item
{
	public int ball_id;
	public int boost_max_hp;
	public int boost_max_attack;
	public int boost_max_defence;
	public int boost_max_tech;
	public int boost_max_luck;
}

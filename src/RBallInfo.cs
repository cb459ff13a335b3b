/// <summary>
/// A ball as the server sends it: its level and the level of each boost target.
/// </summary>
public class RBallInfo
{
	public int ball_id;
	public int level;
	public int BoostLevel_HP;
	public int BoostLevel_Attack;
	public int BoostLevel_Defence;
	public int BoostLevel_Tech;
	public int BoostLevel_Luck;
}

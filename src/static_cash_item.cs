/// <summary>
/// A cash_table row: a golden ball product and the balls it gives.
/// </summary>
public class static_cash_item
{
	public int cash_id;
	public string pid_aos;
	public int golden_ball;
	public int bonus_golden_ball;
}

/// <summary>
/// A ball_boost row: what one boost level adds to each target.
/// </summary>
public class static_ball_boost_item
{
	public int level;
	public int hp;
	public int attack;
	public int defence;
	public int tech;
	public int luck;
}

public class ball_boost_DataTable : DataTable<static_ball_boost_item>
{
	public ball_boost_DataTable() : base("ball_boost")
	{
	}

	/// <summary>
	/// The value of that one level, not a running total; an unknown level gives 0.
	/// </summary>
	public int GetBoostValue(BALL_BOOST_TARGET target, int level)
	{
		static_ball_boost_item row = GetData(level);
		if (row == null)
			return 0;
		switch (target)
		{
			case BALL_BOOST_TARGET.HP: return row.hp;
			case BALL_BOOST_TARGET.ATTACK: return row.attack;
			case BALL_BOOST_TARGET.DEFENCE: return row.defence;
			case BALL_BOOST_TARGET.TECH: return row.tech;
			default: return row.luck;
		}
	}
}

using System.Collections.Generic;

/// <summary>
/// An achivement row: a Play Games achievement and the condition it follows. An empty Android id means
/// the achievement has none.
/// </summary>
public class static_achievements_item
{
	public enum ConditionType
	{
		TUTORIAL_STEP,
		USER_LEVEL,
	}

	public int id;
	public ConditionType condition_type;
	public string AchievementID_Android;
	public int Value;
}

public class achivement_DataTable : DataTable<static_achievements_item>
{
	public achivement_DataTable() : base("achivement")
	{
	}

	public List<static_achievements_item> GetAchievements(static_achievements_item.ConditionType type)
	{
		return List.FindAll(x => x.condition_type == type);
	}
}

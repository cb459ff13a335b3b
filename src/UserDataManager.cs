/// <summary>
/// The signed-in user's data. The values broadcast their changes.
/// </summary>
public class UserDataManager
{
	public static BroadcastValue<int> TutorialStepIndex = new BroadcastValue<int>();
	public static BroadcastValue<int> Level = new BroadcastValue<int>();
	public static BroadcastValue<int> GoldenBall = new BroadcastValue<int>();
	public static BroadcastValue<int> GiftGoldenBall = new BroadcastValue<int>();
	/// <summary>
	/// The field-level table ids of the stage, one per level, separated by '^'.
	/// </summary>
	public static BroadcastValue<string> FieldLevelID = new BroadcastValue<string>();
	public static GameConfigData GameConfigData = new GameConfigData();
	public static ItemInfos ItemInfos = new ItemInfos();
	public static EquipInfos EquipInfos = new EquipInfos();
	public static MonsterInfos MonsterInfos = new MonsterInfos();

	/// <summary>
	/// The id of the last tutorial step, 0 when there is none.
	/// </summary>
	public static int LastTutorialStep()
	{
		var steps = Singletone<DataTableManager>.Instance.tutorial_master_DataTable.List;
		return steps.Count == 0 ? 0 : steps[steps.Count - 1].id;
	}

	/// <summary>
	/// The tutorial is done once the step index has passed the last tutorial step.
	/// </summary>
	public bool IsTutorialDone()
	{
		return TutorialStepIndex.Value > LastTutorialStep();
	}
}

/// <summary>
/// Keys of the per-stage mission counters that InGameManager sums.
/// </summary>
public enum StageMissionType
{
	UseSlotMachine,
}

/// <summary>
/// Popup ids below 0 are failures: SYSTEM_FAIL is returned when a popup cannot open.
/// </summary>
public enum CHAT
{
	SYSTEM_FAIL = -1,
}

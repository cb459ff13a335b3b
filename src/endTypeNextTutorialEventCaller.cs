/// <summary>
/// Two caller kinds: a highlight click (0) and a background click (1).
/// </summary>
public enum endTypeNextTutorialEventCaller
{
	CLICK_HIGHLIGHT,
	CLICK_BG,
}

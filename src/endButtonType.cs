/// <summary>
/// Three end button kinds, numbered by default 0, 1 and 2.
/// </summary>
public enum endButtonType
{
	NEXT,
	HIGHLIGHT,
	SKIP,
}

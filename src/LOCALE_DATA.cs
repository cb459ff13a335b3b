/// <summary>
/// Each name is also its table's file name, loaded through ToString.
/// </summary>
public enum LOCALE_DATA
{
	dial_locale,
	error_locale,
	dial_title_locale,
}

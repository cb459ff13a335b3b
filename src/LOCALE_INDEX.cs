/// <summary>
/// Row ids of the dial_locale table.
/// </summary>
public enum LOCALE_INDEX
{
	gettime = 1,
	sort_equip = 2,
	sort_character = 3,
	sort_locale = 4,
	notice = 5,
	skip_tutorial = 6,
	ball_warp = 7,
}

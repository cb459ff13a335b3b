/// <summary>
/// A tutorial_master row: one tutorial step. locale_id is the dial_locale id of its text.
/// </summary>
public class static_tutorial_master_item
{
	public int id;
	public endTutorialType dataType;
	public string locale_id;
	public int character_id;
}

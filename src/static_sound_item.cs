/// <summary>
/// A sound_table row: the id and the bank file's name under Sounds/daltalor/.
/// </summary>
public class static_sound_item
{
	public int sound_id;
	public string sound_name;
}

/// <summary>
/// A gimmick table row; type_value is the gimmick's own factor, e.g. a speed gimmick's speed scale.
/// </summary>
public class static_gimmick_item
{
	public int gimmick_id;
	public float type_value;
}

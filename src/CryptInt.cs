/// <summary>
/// An int kept in a reference, so it can be changed through indexers and get-only properties.
/// </summary>
public class CryptInt
{
	public int Value { get; set; }

	public CryptInt()
	{
	}

	public CryptInt(int value)
	{
		Value = value;
	}
}

/// <summary>
/// A plain class kept as one instance, created on first use.
/// </summary>
public class Singletone<T> where T : class, new()
{
	static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
				_instance = new T();
			return _instance;
		}
	}
}

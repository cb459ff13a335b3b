using UnityEngine;

/// <summary>
/// A component kept as one live instance. Instance finds it, or creates a GameObject holding it; it does
/// not rely on Awake, which subclasses may hide.
/// </summary>
public class SingletoneMonobehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	public static T Instance
	{
		get
		{
			// A destroyed instance compares equal to null, so it is replaced.
			if (_instance == null)
				_instance = FindObjectOfType<T>();
			if (_instance == null)
				_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return _instance;
		}
	}

	protected virtual void Awake()
	{
	}

	protected virtual void OnDestroy()
	{
	}
}

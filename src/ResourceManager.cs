using UnityEngine;

/// <summary>
/// Loads resources and prefabs through Resources.Load. A prefab path gives a new instance.
/// </summary>
public class ResourceManager : MonoBehaviour
{
	public static ResourceManager Instance { get; private set; }

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Null when nothing is at path.
	/// </summary>
	public Object Create(string path, bool isCache)
	{
		return Resources.Load(path);
	}

	public Object Prefab_Create(string name, bool isCache)
	{
		return Create(Util.Get_Prefab_Path(name), isCache);
	}

	public void Release(GameObject obj)
	{
		Destroy(obj);
	}
}

using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The build's version and country, read once from Resources/BumperSettings.json.
/// </summary>
public class BumperSettings
{
	public string Version;
	public int VersionCode;
	public string CountryCode;

	static BumperSettings _instance;

	public static BumperSettings GetInstance()
	{
		if (_instance == null)
			_instance = JsonConvert.DeserializeObject<BumperSettings>(((TextAsset)Resources.Load("BumperSettings.json")).text);
		return _instance;
	}
}

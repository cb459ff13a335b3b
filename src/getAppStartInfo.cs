/// <summary>
/// Reply of the getAppStartInfo page: the server addresses, versions and feature flags.
/// </summary>
public class getAppStartInfo
{
	public string GameServerURL;
	public string BundleURL;
	public string GameClientURL;
	public string Continue_url;
	public string Regist_url;
	public int CurrentVer;
	public int MinVer;
	public bool Present;
	public bool GameEvent;
	public bool Friend;
	public bool BundleON;
	public bool Equipment;
}

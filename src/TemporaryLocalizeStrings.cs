using System.Collections.Generic;

/// <summary>
/// The awake scene's texts, kept in code because they are needed before any table is loaded.
/// </summary>
public class TemporaryLocalizeStrings
{
	Dictionary<string, LocalizeString> mStrings = new Dictionary<string, LocalizeString>
	{
		{ "AWAKE_SCENE_NET_ERROR_TITLE", new LocalizeString("Network Error", "通信エラー") },
		{ "AWAKE_SCENE_NET_ERROR_TEXT", new LocalizeString("Could not connect to the server. Please try again.", "サーバーに接続できませんでした。もう一度お試しください。") },
		{ "AWAKE_SCENE_NET_CHECK_TITLE", new LocalizeString("Network Check", "通信確認") },
		{ "AWAKE_SCENE_NET_CHECK_TEXT", new LocalizeString("Please check your network connection.", "通信環境をご確認ください。") },
		{ "AWAKE_SCENE_INSTALL_VOLUME_TITLE", new LocalizeString("Storage", "空き容量") },
		{ "AWAKE_SCENE_INSTALL_VOLUME_TEXT", new LocalizeString("There is not enough free storage.", "空き容量が足りません。") },
		{ "AWAKE_SCENE_GOOGLE_ACCOUNT_CHECK_TITLE", new LocalizeString("Google Account", "Googleアカウント") },
		{ "AWAKE_SCENE_GOOGLE_ACCOUNT_CHECK_TEXT", new LocalizeString("Please sign in with a Google account.", "Googleアカウントでログインしてください。") },
		{ "AWAKE_SCENE_PERMISSION_INACCESSIBLE_TITLE", new LocalizeString("Permission", "権限") },
		{ "AWAKE_SCENE_PERMISSION_INACCESSIBLE_TEXT", new LocalizeString("The game cannot access the storage it needs.", "必要なストレージにアクセスできません。") },
	};

	/// <summary>
	/// The text in the saved language; an unknown or null key is returned as it is.
	/// </summary>
	public string GetString(string key)
	{
		LocalizeString value;
		if (key != null && mStrings.TryGetValue(key, out value))
			return value;
		return key;
	}
}

/*
 * Holds an English and a Japanese string and returns one based on GameConfigData.Language.
 * Japanese returns the Japanese text, and every other language returns English. ToString and the
 * implicit conversion to string both return Get().
 */
using UnityEngine;

public class LocalizeString
{
	public string English;
	public string Japanese;

	public LocalizeString(string iEnglish, string iJapanese)
	{
		this.English = iEnglish;
		this.Japanese = iJapanese;
	}

	public string Get()
	{
		string returnMsg = null;

		SystemLanguage lang = UserDataManager.GameConfigData.Language;

		switch (lang)
		{
			case SystemLanguage.English:
				returnMsg = this.English;
				break;
			case SystemLanguage.Japanese:
				returnMsg = this.Japanese;
				break;
			default:
				returnMsg = this.English;
				break;
		}

		return returnMsg;
	}

	public override string ToString()
	{
		return this.Get();
	}

	public static implicit operator string(LocalizeString iValue)
	{
		return iValue.Get();
	}
}

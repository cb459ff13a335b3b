using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the tutorial's character, system and narration messages, typing each text through its
/// NarrationTextController and telling the controller while it types. A locale is a dial_locale id; any
/// other string is shown as it is.
/// </summary>
public class TutorialView : MonoBehaviour
{
	public NarrationTextController CharacterText;
	public NarrationTextController SystemText;
	public NarrationTextController NarrationText;
	public Text CharacterName;
	public GameObject SkipButton;
	public string[] CharacterNames;

	public string BackgroundName { get; private set; }

	NarrationTextController mTyping;

	void Awake()
	{
		SingletoneMonobehaviour<TutorialManager>.Instance.InstanceView = this;
	}

	public string GetChacterName(int characterId)
	{
		return characterId >= 0 && characterId < CharacterNames.Length ? CharacterNames[characterId] : string.Empty;
	}

	public void SetCharacterMessage(string locale, int characterId)
	{
		CharacterName.text = GetChacterName(characterId);
		Show(CharacterText, locale, true);
	}

	public void SetSystemMessage(string locale)
	{
		Show(SystemText, locale, true);
	}

	public void SetSystemMessageInvisibleSkip(string locale)
	{
		Show(SystemText, locale, false);
	}

	public void SetNarration(string locale, string bgName = null)
	{
		BackgroundName = bgName;
		Show(NarrationText, locale, true);
	}

	public void SetNarrationInvisibleSkip(string locale, string bgName = null)
	{
		BackgroundName = bgName;
		Show(NarrationText, locale, false);
	}

	/// <summary>
	/// Skips the typing of the text shown.
	/// </summary>
	public void OnRequestTypingEnd()
	{
		if (mTyping != null)
			mTyping.OnRequestTypingSkip();
	}

	void Show(NarrationTextController text, string locale, bool isSkipVisible)
	{
		CharacterText.gameObject.SetActive(text == CharacterText);
		SystemText.gameObject.SetActive(text == SystemText);
		NarrationText.gameObject.SetActive(text == NarrationText);
		SkipButton.SetActive(isSkipVisible);

		int id;
		string message = int.TryParse(locale, out id) ? Singletone<LocaleDataManager>.Instance.GetFirstString(LOCALE_DATA.dial_locale, id) : locale;
		mTyping = text;
		SetTyping(true);
		text.OnCompleteTyping = () => SetTyping(false);
		text.SetDescription(message);
	}

	void SetTyping(bool isTyping)
	{
		TutorialController controller = SingletoneMonobehaviour<TutorialManager>.Instance.InstanceController;
		if (controller != null)
			controller.IsTyping = isTyping;
	}
}

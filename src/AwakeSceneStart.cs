using System.Collections;
using UnityEngine;

/// <summary>
/// The awake scene's start: creates the managers that the game keeps, then asks the server for the
/// start-up info. Result tells which outcome came back; when the request fails, the scene's popup offers a retry.
/// </summary>
public class AwakeSceneStart : MonoBehaviour
{
	public enum RESULT
	{
		NONE,
		RECEIVED,
		NEED_UPDATE,
		NEED_FORCE_UPDATE,
	}

	public RESULT Result { get; private set; }

	[SerializeField]
	private Dlg_Awake_Popup _awakePopup;

	IEnumerator Start()
	{
		GameObject managers = new GameObject(StaticValues.Strings.ROOT_OF_MANAGERS_NAME);
		managers.AddComponent<ResourceManager>();
		managers.AddComponent<TestServer>();
		managers.AddComponent<AppInitialize>();
		managers.AddComponent<SoundManager>();
		managers.AddComponent<UIManager>();
		managers.AddComponent<TrackingBehaviour>();
		managers.AddComponent<SocialServiceManager>();
		managers.AddComponent<Payment_Module>();

		// One frame on, the managers have run their Start, which SocialServiceManager needs before sign-in.
		yield return null;
		SingletoneMonobehaviour<SocialServiceManager>.Instance.Initialize();
		SingletoneMonobehaviour<Payment_Module>.Instance.Initialize();

		AppInitialize app = SingletoneMonobehaviour<AppInitialize>.Instance;
		app.initializeAwakeScene(() => Report(RESULT.RECEIVED), () => Report(RESULT.NEED_UPDATE), () => Report(RESULT.NEED_FORCE_UPDATE));
		// The start-up request is the only one that opens no popup of its own.
		SingletoneMonobehaviour<TestServer>.Instance.OnFailWithoutPopup += packet =>
		{
			_awakePopup.InitMessage();
			_awakePopup.Open("AWAKE_SCENE_NET_ERROR_TITLE", "AWAKE_SCENE_NET_ERROR_TEXT", app.loadInformation);
		};
		app.loadInformation();
	}

	void Report(RESULT result)
	{
		Result = result;
		Debug.Log("AwakeSceneStart: " + result);
	}
}

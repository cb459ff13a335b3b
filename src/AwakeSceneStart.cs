using UnityEngine;

/// <summary>
/// The awake scene's start: creates the managers that the game keeps, then asks the server for the
/// start-up info. Result tells which outcome came back.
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

	void Start()
	{
		GameObject managers = new GameObject(StaticValues.Strings.ROOT_OF_MANAGERS_NAME);
		managers.AddComponent<ResourceManager>();
		managers.AddComponent<TestServer>();
		managers.AddComponent<AppInitialize>();
		managers.AddComponent<SoundManager>();
		managers.AddComponent<UIManager>();
		managers.AddComponent<TrackingBehaviour>();
		managers.AddComponent<SocialServiceManager>().Initialize();
		managers.AddComponent<Payment_Module>().Initialize();

		AppInitialize app = SingletoneMonobehaviour<AppInitialize>.Instance;
		app.initializeAwakeScene(() => Report(RESULT.RECEIVED), () => Report(RESULT.NEED_UPDATE), () => Report(RESULT.NEED_FORCE_UPDATE));
		app.loadInformation();
	}

	void Report(RESULT result)
	{
		Result = result;
		Debug.Log("AwakeSceneStart: " + result);
	}
}

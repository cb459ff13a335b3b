using UnityEngine;

/// <summary>
/// The in-game scene, holding its UI.
/// </summary>
public class InGameScene : MonoBehaviour
{
	public static InGameScene Instance { get; private set; }

	public InGameUi InGameUi { get; private set; }

	void Awake()
	{
		Instance = this;
		InGameUi = new InGameUi();
	}
}

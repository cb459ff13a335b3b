using UnityEngine;

/// <summary>
/// @brief イベント受け渡し用ヘッダー.
/// </summary>

public class SendEvent
{
	/// <summary>
	/// @brief int型のメッセージを送るデリゲート.
	/// @param aType 渡すメッセージ.
	/// </summary>
	public delegate void SendMassage(int aType);

	/// <summary>
	/// @brief ゲームオブジェクトを送るデリゲート.
	/// @param aGameObject 渡すゲームオブジェクト.
	/// </summary>
	public delegate void SendObject(GameObject aGameObject);

	/// <summary>
	/// @brief ゲームオブジェクト二つを送るデリゲート.
	/// @param aFGameObject 前のゲームオブジェクト
	/// @param aNGameObject 後のゲームオブジェクト
	/// </summary>
	public delegate void SendObjects(GameObject aFGameObject, GameObject aNGameObject);

	/// <summary>
	/// @brief int型のメッセージとゲームオブジェクトを送るデリゲート.
	/// @param aType メッセージ
	/// @param aGameObject 渡すゲームオブジェクト.
	/// </summary>
	public delegate void SendData(int aType, GameObject aGameObject);
}

using UnityEngine;

/// <summary>
/// A treasure box taken in game, drawn with the chest's sprite.
/// </summary>
public class TreasureBox : MonoBehaviour
{
	public SendEvent.SendObject completeHandler;

	public void setDefaultSprite(SpriteRenderer renderer)
	{
		SpriteRenderer own = GetComponent<SpriteRenderer>() ?? gameObject.AddComponent<SpriteRenderer>();
		own.sprite = renderer.sprite;
	}
}

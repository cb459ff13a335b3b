using UnityEngine;

/// <summary>
/// A treasure box taken in game, drawn with the chest's sprite. completeHandler is told when the box has
/// been collected.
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

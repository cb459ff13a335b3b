using UnityEngine;

/// <summary>
/// Controls the ball on the same object.
/// </summary>
public class BallController : MonoBehaviour
{
	public Ball Ball
	{
		get { return GetComponent<Ball>(); }
	}
}

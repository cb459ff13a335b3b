using UnityEngine;

/// <summary>
/// A ball moving along NormalizeVelocity at Velocity units per second, unless paused.
/// </summary>
public class Ball : MonoBehaviour
{
	public float Velocity { get; set; }
	public Vector3 NormalizeVelocity { get; set; }
	public bool IsPause { get; set; }

	void Update()
	{
		if (!IsPause)
			transform.position = transform.position + NormalizeVelocity * (Velocity * Time.deltaTime);
	}

	/// <summary>
	/// Moves the ball to pos, in its parent's space when isLocal, else in world space.
	/// </summary>
	public void SetPosition(Vector3 pos, bool isLocal)
	{
		if (isLocal)
			transform.localPosition = pos;
		else
			transform.position = pos;
	}
}

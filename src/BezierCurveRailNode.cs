/*
 * Marks a child as a rail control point. Reset stores the nearest BezierCurveRail above it, and
 * selecting it draws that rail's node spheres.
 */
using UnityEngine;

public class BezierCurveRailNode : MonoBehaviour
{
	public BezierCurveRail _comParent;
	public BezierCurveRail comParent { get { return _comParent; } }

	void Reset()
	{
		_comParent = GetComponentInParent<BezierCurveRail>();
	}

	void OnDrawGizmosSelected()
	{
		if (_comParent != null)
		{
			_comParent.OnDrawGizmos();
		}

		Gizmos.color = new Color(1f, 0f, 0f, 0.45f);
		Gizmos.DrawSphere(transform.position, 1.5f);
	}
}

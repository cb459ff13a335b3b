// Part of the stand-in for the Unity engine (not the real engine): the transform hierarchy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform p;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 localEulerAngles
		{
			get => localRotation.ToEuler();
			set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Vector3 position
		{
			get => p == null ? localPosition : p.ToWorld(localPosition);
			set => localPosition = p == null ? value : p.ToLocal(value);
		}

		public Quaternion rotation
		{
			get => p == null ? localRotation : p.rotation * localRotation;
			set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}

		public Vector3 up => rotation * Vector3.up;

		public Vector3 forward => rotation * Vector3.forward;

		// Like Unity, setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get => p;
			set => SetParent(value, true);
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		/// <summary>
		/// Unity's FindChild also accepts a slash-separated path through several levels of
		/// children; this one looks only at direct children and compares the whole name.
		/// </summary>
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 wp = position, ws = Lossy;
			Quaternion wr = rotation;
			if (p != null)
			{
				p.children.Remove(this);
			}
			p = parent;
			if (p != null)
			{
				p.children.Add(this);
			}
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				localScale = p == null ? ws : Vector3.Div(ws, p.Lossy);
			}
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp) => rotation = Quaternion.LookRotation(worldPosition - position, worldUp);

		Vector3 Lossy => p == null ? localScale : Vector3.Scale(p.Lossy, localScale);

		Vector3 ToWorld(Vector3 v)
		{
			v = localPosition + localRotation * Vector3.Scale(localScale, v);
			return p == null ? v : p.ToWorld(v);
		}

		Vector3 ToLocal(Vector3 v)
		{
			if (p != null)
			{
				v = p.ToLocal(v);
			}
			return Vector3.Div(Quaternion.Inverse(localRotation) * (v - localPosition), localScale);
		}

		// Takes the place of o in its hierarchy, with its local values.
		internal void Replace(Transform o)
		{
			localPosition = o.localPosition;
			localRotation = o.localRotation;
			localScale = o.localScale;
			p = o.p;
			children = o.children;
			if (p != null)
			{
				p.children[p.children.IndexOf(o)] = this;
			}
			foreach (Transform c in children)
			{
				c.p = this;
			}
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
	}
}

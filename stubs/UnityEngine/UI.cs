// Part of the stand-in for the Unity engine (not the real engine): UI graphics, mesh effects and the event system.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public struct UIVertex
	{
		public Color32 color;
	}
}

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
	}

	public class EventSystem : UIBehaviour
	{
		public static EventSystem current => FindObjectOfType<EventSystem>();
	}
}

namespace UnityEngine.UI
{
	// Dirty graphics are rebuilt by the host at the next frame.
	public abstract class Graphic : UIBehaviour
	{
		Color c = Color.white;
		internal bool dirty = true;
		internal List<UIVertex> verts = new List<UIVertex>();

		public virtual Color color
		{
			get => c;
			set
			{
				c = value;
				SetAllDirty();
			}
		}

		public virtual void SetAllDirty() => dirty = true;

		// Quads in the vertex stream, 6 vertices each.
		internal virtual int Quads => 1;
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		string t = "";

		public virtual string text
		{
			get => t;
			set
			{
				t = value;
				SetAllDirty();
			}
		}

		internal override int Quads => t == null ? 0 : t.Length;
	}

	public class Image : MaskableGraphic
	{
	}

	public class Selectable : UIBehaviour
	{
	}

	public class Button : Selectable
	{
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
		public abstract void ModifyMesh(VertexHelper vh);
	}

	// Holds a triangle list: 3 vertices per triangle.
	public class VertexHelper
	{
		internal List<UIVertex> stream = new List<UIVertex>();

		public void Clear() => stream.Clear();

		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			stream.AddRange(this.stream);
		}

		public void AddUIVertexTriangleStream(List<UIVertex> verts) => stream.AddRange(verts);
	}
}

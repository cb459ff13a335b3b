// Part of the stand-in for the Unity engine (not the real engine): objects, game objects, components and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		/// <summary>
		/// Unity's Equals treats a destroyed object as equal to null, as == does; this one compares
		/// references only, so a destroyed object's Equals(null) is false here.
		/// </summary>
		public override bool Equals(object o) => base.Equals(o);

		public override int GetHashCode() => base.GetHashCode();

		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) => EngineHost.Kill(obj);

		public static void DestroyImmediate(Object obj) => EngineHost.Kill(obj);

		public static void DestroyObject(Object obj) => EngineHost.Kill(obj);

		// There are no scene loads, so every object already stays.
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static T FindObjectOfType<T>() where T : Object => EngineHost.Comps<T>().FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			comps.Add(transform);
			EngineHost.objects.Add(this);
			foreach (Type t in components)
			{
				AddComponent(t);
			}
		}

		public Transform transform { get; private set; }

		public int layer { get; set; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.p == null || transform.p.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				return SetTransform(componentType);
			}
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!comps.Any(r.type.IsInstanceOfType))
				{
					AddComponent(r.type);
				}
			}
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.gameObject = this;
			comps.Add(c);
			if (c is MonoBehaviour b)
			{
				EngineHost.Send(b, "Awake", false, null);
			}
			return c;
		}

		// A RectTransform takes the place of the plain Transform.
		Component SetTransform(Type t)
		{
			Transform o = transform;
			if (t.IsInstanceOfType(o))
			{
				return o;
			}
			var n = (Transform)Activator.CreateInstance(t, true);
			n.gameObject = this;
			n.Replace(o);
			comps[comps.IndexOf(o)] = n;
			transform = n;
			return n;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in comps)
			{
				if (c is T x)
				{
					return x;
				}
			}
			return default(T);
		}

		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>()
		{
			var l = new List<T>();
			Collect(l);
			return l.ToArray();
		}

		void Collect<T>(List<T> l)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			l.AddRange(comps.OfType<T>());
			foreach (Transform c in transform.children)
			{
				c.gameObject.Collect(l);
			}
		}

		public void SendMessage(string methodName) => Send(methodName, false, null);

		public void SendMessage(string methodName, object value) => Send(methodName, true, value);

		void Send(string methodName, bool hasArg, object value)
		{
			foreach (MonoBehaviour b in comps.OfType<MonoBehaviour>().ToList())
			{
				EngineHost.Send(b, methodName, hasArg, value);
			}
		}

		public static GameObject Find(string name) => EngineHost.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.p)
			{
				T c = t.gameObject.activeInHierarchy ? t.gameObject.GetComponent<T>() : default(T);
				if (c != null)
				{
					return c;
				}
			}
			return default(T);
		}

		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting this sends no OnEnable or OnDisable here, whereas Unity calls them when an
		/// active behaviour's enabled state changes.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// The first step runs at once; the host runs the rest.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine(this, routine);
			c.Step();
			if (!c.done)
			{
				EngineHost.routines.Add(c);
			}
			return c;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		double until;
		Coroutine wait;
		int frame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		// Not twice in one frame; WaitForSeconds counts scaled time; a yielded Coroutine is waited for.
		internal bool Ready => frame != Time.frame && Time.t >= until - 1e-5 && (wait == null || wait.done);

		internal void Step()
		{
			frame = Time.frame;
			until = 0;
			wait = null;
			try
			{
				while (stack.Count > 0)
				{
					if (!stack.Peek().MoveNext())
					{
						stack.Pop();
						continue;
					}
					object y = stack.Peek().Current;
					if (y is IEnumerator e)
					{
						stack.Push(e);
						continue;
					}
					if (y is WaitForSeconds w)
					{
						until = Time.t + w.seconds;
					}
					wait = y as Coroutine;
					return;
				}
			}
			catch
			{
				done = true;
				throw;
			}
			done = true;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}

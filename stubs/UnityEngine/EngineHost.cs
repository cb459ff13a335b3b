// The host side of the stand-in for the Unity engine (not the real engine): runs frames and holds the host's settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> messages = new Dictionary<(Type, string, bool), MethodInfo>();
		static readonly string baseDir = AppDomain.CurrentDomain.BaseDirectory;

		public static bool QuitRequested { get; set; }

		public static string ResourcesRoot { get; set; } = Path.Combine(baseDir, "Resources");

		public static string PlayerPrefsPath { get; set; } = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? Path.Combine(baseDir, "playerprefs.txt");

		// What GUI.DrawTexture drew during the last OnGUI pass.
		public static readonly List<(Rect rect, Texture texture, Color color)> GuiDraws = new List<(Rect, Texture, Color)>();

		public static void RegisterPrefab(string path, Func<GameObject> factory) => prefabs[path] = factory;

		// The vertices kept from the graphic's last rebuild.
		public static List<UIVertex> GetVertices(Graphic g) => g.verts;

		public static void RunFrame(float deltaTime = 1f / 60f)
		{
			Time.frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.t += Time.deltaTime;
			Time.rt += deltaTime;
			List<MonoBehaviour> live = Comps<MonoBehaviour>().Where(b => b.enabled).ToList();
			foreach (MonoBehaviour b in live)
			{
				if (!b.started && Alive(b))
				{
					b.started = true;
					Send(b, "Start", false, null);
				}
			}
			Send(live, "Update");
			Send(live, "LateUpdate");
			// Coroutines resume here, after LateUpdate; Unity resumes yield-null and timed waits
			// after Update, before LateUpdate.
			foreach (Coroutine c in routines.ToList())
			{
				// Unity stops a coroutine when its object is destroyed or deactivated.
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
				{
					c.done = true;
				}
				else if (!c.done && c.Ready)
				{
					c.Step();
				}
			}
			routines.RemoveAll(c => c.done);
			foreach (Animator a in Comps<Animator>().Where(a => a.enabled))
			{
				a.time += Time.deltaTime * a.speed;
			}
			foreach (Graphic g in Comps<Graphic>().Where(g => g.enabled && g.dirty))
			{
				Rebuild(g);
			}
			foreach (Camera cam in Comps<Camera>().Where(c => c.enabled))
			{
				List<MonoBehaviour> bs = cam.gameObject.comps.OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
				Send(bs, "OnPreRender");
				Send(bs, "OnPostRender");
			}
			GuiDraws.Clear();
			// OnGUI runs once per frame here; Unity calls it once for each GUI event, at least a
			// layout and a repaint pass per frame.
			Send(live, "OnGUI");
		}

		// A Text gives 6 vertices per character, any other graphic one quad; then the object's mesh effects modify them.
		static void Rebuild(Graphic g)
		{
			g.dirty = false;
			var vh = new VertexHelper();
			vh.stream.AddRange(Enumerable.Repeat(new UIVertex { color = g.color }, g.Quads * 6));
			foreach (BaseMeshEffect e in g.gameObject.comps.OfType<BaseMeshEffect>().Where(e => e.enabled).ToList())
			{
				e.ModifyMesh(vh);
			}
			g.verts = vh.stream;
		}

		public static void Reset()
		{
			try
			{
				foreach (GameObject go in objects.ToList())
				{
					Kill(go);
				}
			}
			finally
			{
				objects.Clear();
				routines.Clear();
				prefabs.Clear();
				GuiDraws.Clear();
				Time.t = Time.rt = 0;
				Time.frame = 0;
				Time.deltaTime = 0f;
				Time.timeScale = 1f;
				QuitRequested = false;
				Social.Active = new Local();
				PlayerPrefs.Reset();
				RenderSettings.Reset();
				GUI.color = Gizmos.color = Color.white;
			}
		}

		internal static List<T> Comps<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.comps.OfType<T>()).ToList();

		static bool Alive(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		static void Send(List<MonoBehaviour> bs, string name)
		{
			foreach (MonoBehaviour b in bs.Where(Alive))
			{
				Send(b, name, false, null);
			}
		}

		// Calls the most derived method of that name, whatever its visibility; an IEnumerator result runs as a coroutine.
		internal static void Send(MonoBehaviour b, string name, bool hasArg, object arg)
		{
			var key = (b.GetType(), name, hasArg);
			if (!messages.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = key.Item1; t != null && m == null; t = t.BaseType)
				{
					MethodInfo[] ms = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.Where(i => i.Name == name && i.GetParameters().Length <= 1).ToArray();
					m = ms.FirstOrDefault(i => i.GetParameters().Length == (hasArg ? 1 : 0)) ?? ms.FirstOrDefault();
				}
				messages[key] = m;
			}
			if (m == null)
			{
				return;
			}
			object r = null;
			try
			{
				r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			// Unity runs an IEnumerator result as a coroutine for Start and some event messages,
			// but not for Update or LateUpdate, as this stub does.
			if (r is IEnumerator routine)
			{
				b.StartCoroutine(routine);
			}
		}

		// Immediate: OnDestroy on each component (children first), then detached, marked destroyed and dropped.
		internal static void Kill(Object o)
		{
			if (!o)
			{
				return;
			}
			o.destroyed = true;
			if (o is GameObject go)
			{
				foreach (Transform t in go.transform.children.ToList())
				{
					Kill(t.gameObject);
				}
				foreach (Component c in go.comps.ToList())
				{
					c.destroyed = true;
					if (c is MonoBehaviour b)
					{
						// Only OnDestroy is sent; Unity first sends OnDisable to enabled
						// behaviours on active objects.
						Send(b, "OnDestroy", false, null);
					}
				}
				Transform tr = go.transform;
				if (!ReferenceEquals(tr.p, null))
				{
					tr.p.children.Remove(tr);
					tr.p = null;
				}
				objects.Remove(go);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour b)
				{
					Send(b, "OnDestroy", false, null);
				}
				c.gameObject.comps.Remove(c);
			}
		}
	}
}

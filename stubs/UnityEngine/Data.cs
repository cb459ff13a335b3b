// Part of the stand-in for the Unity engine (not the real engine): logging, Application, PlayerPrefs and Resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.Out.WriteLine(message);

		public static void LogWarning(object message) => Console.Out.WriteLine("Warning: " + message);

		public static void LogError(object message) => Console.Out.WriteLine("Error: " + message);
	}

	public static class Application
	{
		// The host stops its loop when EngineHost.QuitRequested turns true.
		public static void Quit() => EngineHost.QuitRequested = true;
	}

	public enum SystemLanguage
	{
		English = 10,
		Japanese = 22,
		Korean = 23
	}

	public class TextAsset : Object
	{
		internal TextAsset(byte[] bytes)
		{
			this.bytes = bytes;
		}

		public byte[] bytes { get; private set; }

		public string text => Encoding.UTF8.GetString(bytes);
	}

	// Values live in memory, loaded from EngineHost.PlayerPrefsPath on first use; Save writes that file.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					if (File.Exists(EngineHost.PlayerPrefsPath))
					{
						// One line per key: type (i or f), key and value, tab-separated and escaped.
						foreach (string[] f in File.ReadAllLines(EngineHost.PlayerPrefsPath).Select(l => l.Split('\t')))
						{
							string v = Uri.UnescapeDataString(f[2]);
							prefs[Uri.UnescapeDataString(f[1])] = f[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : (object)float.Parse(v, CultureInfo.InvariantCulture);
						}
					}
				}
				return prefs;
			}
		}

		internal static void Reset() => prefs = null;

		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

		public static float GetFloat(string key, float defaultValue = 0f) => Prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

		public static void SetInt(string key, int value) => Prefs[key] = value;

		public static void SetFloat(string key, float value) => Prefs[key] = value;

		public static void Save() => File.WriteAllLines(EngineHost.PlayerPrefsPath, Prefs.Select(p =>
			(p.Value is int ? "i\t" : "f\t") + Uri.EscapeDataString(p.Key) + "\t"
			+ Uri.EscapeDataString(p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
	}

	public static class Resources
	{
		// A registered prefab gives a fresh object; otherwise a file under EngineHost.ResourcesRoot, or null.
		public static Object Load(string path)
		{
			if (EngineHost.prefabs.TryGetValue(path, out Func<GameObject> factory))
			{
				return factory();
			}
			string file = Path.Combine(EngineHost.ResourcesRoot, path);
			if (!File.Exists(file))
			{
				return null;
			}
			byte[] b = File.ReadAllBytes(file);
			// A PNG's IHDR chunk holds its width and height at bytes 16 and 20.
			Object o = path.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ? new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) : (Object)new TextAsset(b);
			o.name = Path.GetFileNameWithoutExtension(path);
			return o;
		}

		static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
	}
}

// Stand-in for the Unity engine: Application (dataPath is the data folder the host was started
// on), PlayerPrefs kept in a file under persistentDataPath, Debug, Resources loading
// <dataPath>/Resources/<path>.*, TextAsset and the small value types the project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor,
		WindowsEditor,
		LinuxPlayer,
		Android,
		IPhonePlayer,
	}

	/// <summary>
	/// Unity's NotReachable, its first value, is absent here, so the numbers of the other values
	/// differ from Unity's and this stub can never report having no connection.
	/// </summary>
	public enum NetworkReachability
	{
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork,
	}

	public static partial class Application
	{
		static string _dataPath = Path.GetFullPath(".");

		public static string dataPath
		{
			get { return _dataPath; }
			internal set { _dataPath = value.Replace('\\', '/'); }
		}

		/// <summary>
		/// In this stub the folder sits inside dataPath, while in Unity it is a separate per-user
		/// folder outside the game's data.
		/// </summary>
		public static string persistentDataPath
		{
			get { return dataPath + "/persistent"; }
		}

		public static string streamingAssetsPath
		{
			get { return dataPath + "/StreamingAssets"; }
		}

		/// <summary>
		/// This stub always reports LinuxPlayer, whatever the host is, unlike Unity, which reports
		/// the platform actually running.
		/// </summary>
		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static bool isPlaying
		{
			get { return true; }
		}

		public static NetworkReachability internetReachability
		{
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		/// <summary>The host has no browser: the address is logged.</summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}

		public static void LogException(Exception e)
		{
			Console.Error.WriteLine(e);
		}
	}

	/// <summary>
	/// Kept as lines of "key=value" (escaped) in persistentDataPath/PlayerPrefs.txt.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;

		static string FilePath
		{
			get { return Application.persistentDataPath + "/PlayerPrefs.txt"; }
		}

		internal static void Reload()
		{
			prefs = null;
		}

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs != null)
					return prefs;
				prefs = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
					{
						int i = line.IndexOf('=');
						if (i > 0)
							prefs[Unescape(line.Substring(0, i))] = Unescape(line.Substring(i + 1));
					}
				return prefs;
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("=", "\\e");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length)
				{
					sb.Append(s[i]);
					continue;
				}
				char c = s[++i];
				sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'e' ? '=' : c);
			}
			return sb.ToString();
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Prefs.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value.ToString();
		}

		public static void DeleteKey(string key)
		{
			Prefs.Remove(key);
		}

		/// <summary>
		/// In this stub prefs reach the file only through this call, while Unity also writes them
		/// when the application quits.
		/// </summary>
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Prefs)
				lines.Add(Escape(kv.Key) + "=" + Escape(kv.Value));
			File.WriteAllLines(FilePath, lines.ToArray(), Encoding.UTF8);
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] data;

		public TextAsset(byte[] data)
		{
			this.data = data;
		}

		public byte[] bytes
		{
			get { return data; }
		}

		public string text
		{
			get { return new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); }
		}
	}

	/// <summary>
	/// Loads &lt;dataPath&gt;/Resources/&lt;path&gt;.*: a .prefab file gives a blank prefab named
	/// after the file; a Texture request a texture of PNG data, an AudioClip request a clip of WAV
	/// data, a TextAsset request the file's text; anything else is null.
	/// </summary>
	public static class Resources
	{
		internal static string FindFile(string path)
		{
			string full = Application.dataPath + "/Resources/" + path;
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
				return null;
			string[] files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
			Array.Sort(files, (a, b) => a.Length.CompareTo(b.Length));
			return files.Length > 0 ? files[0] : null;
		}

		public static Object Load(string path, Type type)
		{
			string file = FindFile(path);
			if (file == null)
				return null;
			bool prefab = type.IsAssignableFrom(typeof(GameObject)) && file.EndsWith(".prefab");
			return FromBytes(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file), type, prefab);
		}

		/// <summary>
		/// The asset of the requested type that the bytes make, or null. A plain Object request
		/// takes what the bytes are: PNG a texture, WAV a clip, otherwise text.
		/// </summary>
		internal static Object FromBytes(string name, byte[] data, Type type, bool prefab)
		{
			Object asset;
			if (prefab)
				asset = new GameObject(name, true);
			else if (type.IsAssignableFrom(typeof(Texture2D)) && Texture2D.IsPng(data))
			{
				Texture2D t = new Texture2D(2, 2);
				t.LoadImage(data);
				asset = t;
			}
			else if (type.IsAssignableFrom(typeof(AudioClip)) && AudioClip.IsWav(data))
				asset = AudioClip.FromWav(name, data);
			else if (type.IsAssignableFrom(typeof(TextAsset)))
				asset = new TextAsset(data);
			else
				return null;
			asset.name = name;
			return asset;
		}

		/// <summary>The assets of the type among the files directly in the folder path.</summary>
		public static Object[] LoadAll(string path, Type type)
		{
			List<Object> found = new List<Object>();
			string dir = Application.dataPath + "/Resources/" + path;
			if (Directory.Exists(dir))
				foreach (string file in Directory.GetFiles(dir))
				{
					Object o = Load(path + "/" + Path.GetFileNameWithoutExtension(file), type);
					if (o != null)
						found.Add(o);
				}
			return found.ToArray();
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		/// <summary>
		/// This body is empty in the stub, unlike Unity, which frees the asset's memory.
		/// </summary>
		public static void UnloadAsset(Object asset)
		{
		}

		/// <summary>
		/// This stub does nothing and returns nothing, while Unity frees unreferenced assets and
		/// returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero
		{
			get { return new Vector2(0f, 0f); }
		}

		/// <summary>
		/// This stub compares exactly, unlike Unity, which counts two vectors as equal when they
		/// differ by a tiny amount.
		/// </summary>
		public static bool operator ==(Vector2 a, Vector2 b)
		{
			return a.x == b.x && a.y == b.y;
		}

		public static bool operator !=(Vector2 a, Vector2 b)
		{
			return !(a == b);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}

		public override bool Equals(object o)
		{
			return o is Vector2 && this == (Vector2)o;
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ (y.GetHashCode() << 2);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1f, 1f, 1f); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black
		{
			get { return new Color(0f, 0f, 0f); }
		}

	}
}

// Stand-in for the Unity engine: WWW does real file:// and http:// transfers off the main thread;
// WWWForm builds a form body; AssetBundle stands in for Unity's bundle format, which cannot be
// had: a bundle's bytes are its main asset (text, or a blank GameObject for a prefab file, a
// texture for PNG, a clip for WAV), and loading a GameObject from it gives a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly object sync = new object();
		volatile bool done;
		byte[] data;
		AssetBundle bundle;

		public string url { get; private set; }
		public string error { get; private set; }
		public int bytesDownloaded { get; private set; }
		public float progress { get; private set; }

		public WWW(string url) : this(url, null)
		{
		}

		/// <summary>With post data the request is a form POST, otherwise a GET.</summary>
		public WWW(string url, byte[] postData)
		{
			this.url = url;
			ThreadPool.QueueUserWorkItem(_ => Transfer(postData));
		}

		/// <summary>Caching is not kept here: the bundle is always fetched.</summary>
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url);
		}

		void Transfer(byte[] postData)
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
				{
					Finish(File.ReadAllBytes(uri.LocalPath), null);
					return;
				}
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
				if (postData != null)
				{
					request.Method = "POST";
					request.ContentType = "application/x-www-form-urlencoded";
					using (Stream s = request.GetRequestStream())
						s.Write(postData, 0, postData.Length);
				}
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				using (Stream s = response.GetResponseStream())
				{
					MemoryStream ms = new MemoryStream();
					byte[] buf = new byte[16384];
					int n;
					while ((n = s.Read(buf, 0, buf.Length)) > 0)
					{
						ms.Write(buf, 0, n);
						lock (sync)
						{
							bytesDownloaded = (int)ms.Length;
							if (response.ContentLength > 0)
								progress = (float)ms.Length / response.ContentLength;
						}
					}
					Finish(ms.ToArray(), null);
				}
			}
			catch (WebException e)
			{
				HttpWebResponse r = e.Response as HttpWebResponse;
				Finish(null, r != null ? (int)r.StatusCode + " " + r.StatusDescription : e.Message);
			}
			catch (Exception e)
			{
				Finish(null, e.Message);
			}
		}

		void Finish(byte[] bytes, string err)
		{
			lock (sync)
			{
				data = bytes;
				error = err;
				if (bytes != null)
				{
					bytesDownloaded = bytes.Length;
					progress = 1f;
				}
			}
			done = true;
		}

		public bool isDone
		{
			get { return done; }
		}

		public override bool keepWaiting
		{
			get { return !done; }
		}

		public byte[] bytes
		{
			get { return done ? data : null; }
		}

		public int size
		{
			get { return bytes == null ? 0 : bytes.Length; }
		}

		public string text
		{
			get { return bytes == null ? null : new TextAsset(bytes).text; }
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (bundle == null && bytes != null)
					bundle = new AssetBundle(bytes, url);
				return bundle;
			}
		}

		public void Dispose()
		{
		}

		public static string EscapeURL(string s, Encoding e)
		{
			StringBuilder sb = new StringBuilder();
			foreach (byte b in e.GetBytes(s))
			{
				char c = (char)b;
				if (b < 128 && (char.IsLetterOrDigit(c) || c == '-' || c == '_' || c == '.' || c == '*'))
					sb.Append(c);
				else if (c == ' ')
					sb.Append('+');
				else
					sb.Append('%').Append(b.ToString("x2"));
			}
			return sb.ToString();
		}

		public static string EscapeURL(string s)
		{
			return EscapeURL(s, Encoding.UTF8);
		}

		public static string UnEscapeURL(string s, Encoding e)
		{
			if (s == null)
				return null;
			List<byte> bytes = new List<byte>();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '+')
					bytes.Add((byte)' ');
				else if (s[i] == '%' && i + 2 < s.Length)
				{
					bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16));
					i += 2;
				}
				else
					bytes.AddRange(e.GetBytes(s[i].ToString()));
			}
			return e.GetString(bytes.ToArray());
		}

	}

	/// <summary>A url-encoded form body; binary fields are sent as their raw bytes.</summary>
	public class WWWForm
	{
		readonly MemoryStream body = new MemoryStream();

		void Append(string name, byte[] value)
		{
			if (body.Length > 0)
				body.WriteByte((byte)'&');
			byte[] key = Encoding.UTF8.GetBytes(WWW.EscapeURL(name) + "=");
			body.Write(key, 0, key.Length);
			body.Write(value, 0, value.Length);
		}

		public void AddField(string fieldName, string value, Encoding e)
		{
			Append(fieldName, Encoding.ASCII.GetBytes(WWW.EscapeURL(value ?? "", e)));
		}

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			Append(fieldName, contents);
		}

		public byte[] data
		{
			get { return body.ToArray(); }
		}
	}

	public class AssetBundle : Object
	{
		readonly byte[] data;

		internal AssetBundle(byte[] data, string source)
		{
			this.data = data;
			name = Path.GetFileNameWithoutExtension(source);
		}

		public static AssetBundle LoadFromFile(string path)
		{
			return File.Exists(path) ? new AssetBundle(File.ReadAllBytes(path), path) : null;
		}

		/// <summary>
		/// What the bytes are: a prefab file (YAML text) gives a blank GameObject, PNG a texture,
		/// WAV a clip, anything else a TextAsset; named after the bundle.
		/// </summary>
		public Object mainAsset
		{
			get { return Resources.FromBytes(name, data, typeof(Object), IsPrefab); }
		}

		bool IsPrefab
		{
			get { return data.Length >= 5 && Encoding.ASCII.GetString(data, 0, 5) == "%YAML"; }
		}

		/// <summary>
		/// A GameObject request gives a blank placeholder; other types are made from the bundle's
		/// bytes as Resources makes them.
		/// </summary>
		public Object LoadAsset(string assetName, Type type)
		{
			return Resources.FromBytes(assetName, data, type, type == typeof(GameObject) || (type == typeof(Object) && IsPrefab));
		}

		public Object LoadAsset(string assetName)
		{
			return LoadAsset(assetName, typeof(Object));
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			destroyed = true;
		}
	}

	public static class Caching
	{
		public static bool CleanCache()
		{
			return true;
		}
	}
}

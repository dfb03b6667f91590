// Stand-in for the Unity engine: textures. Images are not decoded; a texture keeps the size read
// from a PNG header.
namespace UnityEngine
{
	public enum TextureFormat
	{
		ARGB32 = 5,
		RGBA32 = 4,
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		/// <summary>
		/// Takes the size from PNG data; false, with the texture unchanged, for anything else.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			if (!IsPng(data))
				return false;
			width = BigEndian(data, 16);
			height = BigEndian(data, 20);
			return true;
		}

		internal static bool IsPng(byte[] data)
		{
			return data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
		}

		static int BigEndian(byte[] b, int i)
		{
			return (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];
		}
	}
}

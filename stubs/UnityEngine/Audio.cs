// Stand-in for the Unity engine: audio clips, sources and listeners, movies and the device
// identifier. Sound is not decoded or played; a clip made from a WAV file takes its length from
// the header, a source only holds its state, a movie is only logged.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public delegate void PCMReaderCallback(float[] data);
		public delegate void PCMSetPositionCallback(int position);

		public float length { get; private set; }

		/// <summary>A clip of RIFF/WAVE data, or null for other data.</summary>
		internal static AudioClip FromWav(string name, byte[] data)
		{
			if (!IsWav(data))
				return null;
			int byteRate = BitConverter.ToInt32(data, 28);
			int dataSize = BitConverter.ToInt32(data, 40);
			return new AudioClip { name = name, length = byteRate > 0 ? (float)dataSize / byteRate : 0f };
		}

		internal static bool IsWav(byte[] data)
		{
			return data != null && data.Length >= 44 && data[0] == 'R' && data[1] == 'I' && data[2] == 'F' && data[3] == 'F'
				&& data[8] == 'W' && data[9] == 'A' && data[10] == 'V' && data[11] == 'E';
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; }
		public bool mute { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public AudioSource()
		{
			volume = 1f;
		}

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Pause()
		{
			isPlaying = false;
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public enum FullScreenMovieControlMode
	{
		Hidden,
	}

	public enum FullScreenMovieScalingMode
	{
		AspectFit,
	}

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("PlayFullScreenMovie " + path + " " + controlMode + " " + scalingMode);
			return true;
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return Environment.MachineName; }
		}
	}
}

// Stand-in for the Unity engine: audio clips. Sound is not decoded; a clip made from a WAV file
// takes its length from the header.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public delegate void PCMReaderCallback(float[] data);
		public delegate void PCMSetPositionCallback(int position);

		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}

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
}

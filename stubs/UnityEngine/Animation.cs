// Stand-in for the Unity engine's legacy Animation component, with only the members the project
// calls. It keeps which clips play, their time and wrap mode; clips don't advance here, so a clip
// queued behind a playing one never starts.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8,
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public string name { get; internal set; }
		public float time { get; set; }
		public bool enabled { get; set; }
		internal AnimationClip clip;

		public static implicit operator bool(AnimationState state)
		{
			return state != null;
		}
	}

	public class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		/// <summary>The default clip, played by Play().</summary>
		public AnimationClip clip { get; set; }
		public WrapMode wrapMode { get; set; }

		/// <summary>The state of the clip of that name, or null.</summary>
		public AnimationState this[string name]
		{
			get { return states.Find(s => s.name == name); }
		}

		public bool isPlaying
		{
			get { return states.Exists(s => s.enabled); }
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.enabled;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, clip = clip });
			if (this.clip == null)
				this.clip = clip;
		}

		/// <summary>Plays the default clip, stopping the others.</summary>
		public bool Play()
		{
			AnimationState s = states.Find(x => x.clip == clip);
			if (s == null)
				return false;
			foreach (AnimationState other in states)
				other.enabled = false;
			s.enabled = true;
			return true;
		}

		/// <summary>Stops every clip and rewinds it.</summary>
		public void Stop()
		{
			foreach (AnimationState s in states)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		/// <summary>Plays the clip now when nothing plays; behind a playing one it never starts.</summary>
		public AnimationState PlayQueued(string animation)
		{
			AnimationState s = this[animation];
			if (s != null && !isPlaying)
				s.enabled = true;
			return s;
		}
	}
}

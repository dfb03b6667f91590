// Stand-in for the Spine runtime (skeleton animation, not rebuilt here): skeleton data holds named
// animations with a duration, and AnimationState plays them on tracks as time is given to Update,
// raising Start, End and Complete as Spine does. Bones are neither posed nor drawn.
using System;
using System.Collections.Generic;
using System.Text;

namespace Spine
{
	public class Animation
	{
		public Animation(string name, float duration)
		{
			Name = name;
			Duration = duration;
		}

		public string Name { get; private set; }
		public float Duration { get; set; }
	}

	public class SkeletonData
	{
		public readonly List<Animation> Animations = new List<Animation>();

		public Animation FindAnimation(string animationName)
		{
			return Animations.Find(a => a.Name == animationName);
		}
	}

	public class Skeleton
	{
		public Skeleton(SkeletonData data)
		{
			Data = data;
		}

		public SkeletonData Data { get; private set; }
	}

	public class AnimationStateData
	{
		public AnimationStateData(SkeletonData skeletonData)
		{
			SkeletonData = skeletonData;
		}

		public SkeletonData SkeletonData { get; private set; }
	}

	public class Event
	{
		public string Name;
	}

	public class TrackEntry
	{
		internal TrackEntry next;

		public Animation Animation { get; internal set; }
		public bool Loop { get; set; }
		public float Time { get; set; }
		public float Delay { get; set; }

		public override string ToString()
		{
			return Animation == null ? "<none>" : Animation.Name;
		}
	}

	public class AnimationState
	{
		public delegate void StartEndDelegate(AnimationState state, int trackIndex);
		public delegate void EventDelegate(AnimationState state, int trackIndex, Spine.Event e);
		public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

		public event StartEndDelegate Start;
		public event StartEndDelegate End;
#pragma warning disable 0067 // Spine raises Event for the events keyed in an animation; these have none.
		public event EventDelegate Event;
#pragma warning restore 0067
		public event CompleteDelegate Complete;

		readonly List<TrackEntry> tracks = new List<TrackEntry>();

		public AnimationState(AnimationStateData data)
		{
			Data = data;
			TimeScale = 1f;
		}

		public AnimationStateData Data { get; private set; }
		public float TimeScale { get; set; }

		/// <summary>
		/// Advances every track; a track passing the end of its animation (each loop, when looping)
		/// raises Complete, and a queued entry whose delay has passed takes over its track.
		/// </summary>
		public void Update(float delta)
		{
			delta *= TimeScale;
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry current = tracks[i];
				if (current == null)
					continue;
				float previous = current.Time;
				current.Time += delta;
				float end = current.Animation.Duration;
				if (end > 0f)
				{
					int loops = (int)(current.Time / end);
					bool completed = current.Loop ? loops > (int)(previous / end) : previous < end && current.Time >= end;
					if (completed && Complete != null)
						Complete(this, i, loops);
				}
				if (current.next != null && current.Time >= current.next.Delay)
					SetCurrent(i, current.next);
			}
		}

		/// <summary>Poses the skeleton's bones; there are none to pose here.</summary>
		public void Apply(Skeleton skeleton)
		{
		}

		public void ClearTracks()
		{
			for (int i = 0; i < tracks.Count; i++)
				ClearTrack(i);
			tracks.Clear();
		}

		public void ClearTrack(int trackIndex)
		{
			if (trackIndex >= tracks.Count || tracks[trackIndex] == null)
				return;
			tracks[trackIndex] = null;
			if (End != null)
				End(this, trackIndex);
		}

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			return SetAnimation(trackIndex, Find(animationName), loop);
		}

		/// <summary>Plays the animation on the track at once, dropping what was queued there.</summary>
		public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
		{
			TrackEntry entry = new TrackEntry { Animation = animation, Loop = loop };
			SetCurrent(trackIndex, entry);
			return entry;
		}

		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			return AddAnimation(trackIndex, Find(animationName), loop, delay);
		}

		/// <summary>
		/// Queues the animation after the last one on the track; a delay of 0 or less counts from
		/// the end of that one. With nothing on the track it plays at once.
		/// </summary>
		public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
		{
			TrackEntry last = GetCurrent(trackIndex);
			if (last == null)
				return SetAnimation(trackIndex, animation, loop);
			while (last.next != null)
				last = last.next;
			if (delay <= 0f)
				delay += last.Animation.Duration;
			TrackEntry entry = new TrackEntry { Animation = animation, Loop = loop, Delay = delay };
			last.next = entry;
			return entry;
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (TrackEntry entry in tracks)
			{
				if (entry == null)
					continue;
				if (sb.Length > 0)
					sb.Append(", ");
				sb.Append(entry.ToString());
			}
			return sb.Length == 0 ? "<none>" : sb.ToString();
		}

		Animation Find(string animationName)
		{
			Animation animation = Data.SkeletonData.FindAnimation(animationName);
			if (animation == null)
				throw new ArgumentException("Animation not found: " + animationName);
			return animation;
		}

		void SetCurrent(int index, TrackEntry entry)
		{
			while (tracks.Count <= index)
				tracks.Add(null);
			ClearTrack(index);
			tracks[index] = entry;
			if (Start != null)
				Start(this, index);
		}
	}
}

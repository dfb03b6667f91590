// Stand-in for the Spine runtime's Unity components (skeleton rendering, not rebuilt here): the
// renderer builds the skeleton from its data asset, and SkeletonAnimation advances its
// AnimationState every frame. The skeleton file can't be read here: the asset is given its
// SkeletonData. Nothing is drawn.
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonDataAsset : UnityEngine.Object
	{
		readonly SkeletonData skeletonData;

		public SkeletonDataAsset(SkeletonData skeletonData)
		{
			this.skeletonData = skeletonData;
		}

		public SkeletonData GetSkeletonData(bool quiet)
		{
			return skeletonData;
		}
	}

	public delegate void UpdateBonesDelegate(SkeletonRenderer animated);

	public class SkeletonRenderer : MonoBehaviour
	{
		public delegate void SkeletonRendererDelegate(SkeletonRenderer renderer);
		public delegate void InstructionDelegate(SkeletonRenderer renderer);

		public SkeletonDataAsset skeletonDataAsset;
		protected Skeleton skeleton;

		public Skeleton Skeleton
		{
			get { return skeleton; }
		}

		public virtual void Awake()
		{
			Initialize(false);
		}

		/// <summary>Builds the skeleton from the data asset; overwrite builds it again.</summary>
		public virtual void Initialize(bool overwrite)
		{
			if ((skeleton != null && !overwrite) || skeletonDataAsset == null)
				return;
			skeleton = new Skeleton(skeletonDataAsset.GetSkeletonData(false));
		}
	}

	public class SkeletonAnimation : SkeletonRenderer
	{
		public Spine.AnimationState state;
		public bool loop;
		public float timeScale = 1f;

		[SerializeField]
		string _animationName;

		/// <summary>
		/// The animation on track 0; setting a new name plays it with loop, an empty one clears
		/// the track.
		/// </summary>
		public string AnimationName
		{
			get
			{
				TrackEntry entry = state == null ? null : state.GetCurrent(0);
				return entry == null ? null : entry.Animation.Name;
			}
			set
			{
				if (_animationName == value && state != null && state.GetCurrent(0) != null)
					return;
				_animationName = value;
				if (state == null)
					return;
				if (string.IsNullOrEmpty(value))
					state.ClearTrack(0);
				else
					state.SetAnimation(0, value, loop);
			}
		}

		public static SkeletonAnimation AddToGameObject(GameObject gameObject, SkeletonDataAsset skeletonDataAsset)
		{
			SkeletonAnimation sa = gameObject.AddComponent<SkeletonAnimation>();
			sa.skeletonDataAsset = skeletonDataAsset;
			sa.Initialize(false);
			return sa;
		}

		public static SkeletonAnimation NewSkeletonAnimationGameObject(SkeletonDataAsset skeletonDataAsset)
		{
			return AddToGameObject(new GameObject("New Spine GameObject"), skeletonDataAsset);
		}

		public override void Initialize(bool overwrite)
		{
			if (skeleton != null && !overwrite)
				return;
			base.Initialize(overwrite);
			if (skeleton == null)
				return;
			state = new Spine.AnimationState(new AnimationStateData(skeleton.Data));
			if (!string.IsNullOrEmpty(_animationName))
				state.SetAnimation(0, _animationName, loop);
		}

		public virtual void Update()
		{
			Update(Time.deltaTime);
		}

		public virtual void Update(float deltaTime)
		{
			if (state == null)
				return;
			state.Update(deltaTime * timeScale);
			state.Apply(skeleton);
		}
	}
}

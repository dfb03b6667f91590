// Stand-in for the Unity engine's renderers, materials, particle systems, sorting layers and 2D
// colliders, with only the members the project calls. Nothing is drawn, emitted or collided:
// triggers reach a component as the OnTriggerEnter2D/OnTriggerExit2D messages its sender sends.
namespace UnityEngine
{
	public class Material : Object
	{
		public int renderQueue { get; set; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial { get; set; }
		public string sortingLayerName { get; set; }
		public int sortingOrder { get; set; }
	}

	public class ParticleSystem : Component
	{
		public float duration { get; set; }
		public float startDelay { get; set; }
		public float startLifetime { get; set; }
		public float startSize { get; set; }
		public float startSpeed { get; set; }
	}

	public class Collider2D : Behaviour
	{
	}

	/// <summary>A sorting layer of the project's settings.</summary>
	public struct SortingLayer
	{
		public string name;

		/// <summary>The project's layers, in order: only Unity's own "Default" here.</summary>
		public static SortingLayer[] layers
		{
			get { return new SortingLayer[] { new SortingLayer { name = "Default" } }; }
		}
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}
}

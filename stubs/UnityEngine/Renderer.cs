// Stand-in for the Unity engine's renderers: they draw nothing and hold their values; bounds are
// the transform's position and lossy scale.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;

		public Bounds bounds => new Bounds(transform.position, Collider.Abs(transform.lossyScale));
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
	}
}

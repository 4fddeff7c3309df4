// Stand-ins for Unity's rendering and physics components: they hold their data and draw or move
// nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;

		public Material material { get; set; } = new Material();
	}

	public class Material : Object
	{
		public Color color { get; set; }

		public Texture mainTexture { get; set; }
	}

	public class Texture : Object
	{
	}

	public class Mesh : Object
	{
		public Vector2[] uv { get; set; } = new Vector2[0];

		public Color[] colors { get; set; } = new Color[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; } = new Mesh();
	}

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
	}

	public class ParticleSystem : Component
	{
		public void Play() { }
	}
}

// Stand-in for UnityEngine.Camera: nothing renders, so a screen point is the world point seen from
// the camera's position, and back.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>The first active camera on an object tagged MainCamera, or null.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera camera = go.FindComponent(typeof(Camera)) as Camera;
					if (camera != null) return camera;
				}
				return null;
			}
		}

		public float orthographicSize { get; set; } = 5f;

		public float nearClipPlane { get; set; } = 0.3f;

		/// <summary>A viewport point (0 to 1 across the view) in the world, from the camera's orthographic size.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return transform.position + new Vector3((position.x - 0.5f) * orthographicSize * 2f, (position.y - 0.5f) * orthographicSize * 2f, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) { return position - transform.position; }

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position + transform.position; }
	}
}

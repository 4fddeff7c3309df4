using Social;
using Text;
using UnityEngine;

/// <summary>
/// The world-select floor: its houses, one per world 2000 apart, slide so the shown world's house
/// sits at the origin, as the world cards do.
/// </summary>
public class Floor : MonoBehaviour
{
	private const float _houseWidth = 2000f;

	/// <summary>
	/// Fractional while the floor slides between two worlds.
	/// </summary>
	public float houseIndex
	{
		set
		{
			ObjectFinder.FindChildByName(gameObject, StringTable.containerName()).transform.localPosition = new Vector3(-value * _houseWidth, 0f, 0f);
		}
	}

	/// <summary>
	/// The house of the current world.
	/// </summary>
	public WorldRenderer currentWorldRenderer
	{
		get
		{
			WorldRenderer renderer = ObjectFinder.FindChildByName(gameObject, WorldManager.Instance.currentWorld.id).GetComponent<WorldRenderer>();
			renderer.world = WorldManager.Instance.currentWorld;
			return renderer;
		}
	}
}

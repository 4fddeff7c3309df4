using Social;
using Text;
using UnityEngine;

/// <summary>
/// The worlds' score boards, 2000 apart, slide so the shown world's board sits at the origin, as the
/// world cards do.
/// </summary>
public class WorldScoreBoardContainer : MonoBehaviour
{
	private const float _boardWidth = 2000f;

	public float worldIndex
	{
		set { ObjectFinder.FindChildByName(gameObject, StringTable.containerName()).transform.localPosition = new Vector3(-value * _boardWidth, 0f, 0f); }
	}
}

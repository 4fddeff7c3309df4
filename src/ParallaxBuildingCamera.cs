using UnityEngine;

/// <summary>
/// The camera of the landmark behind the tower: a farther landmark moves less as the tower grows.
/// </summary>
public class ParallaxBuildingCamera : MonoBehaviour
{
	private int _distance = 1;

	public void SetDistance(int distance)
	{
		_distance = distance;
	}

	void Update()
	{
		float height = Singleton<VarManager>.Instance.GetVar<float>(VarKey.DISTANCE);
		transform.localPosition = new Vector3(0f, height / _distance, 0f);
	}
}

using UnityEngine;

/// <summary>
/// The main camera's zoom: at game over it computes the factor that would show the whole tower.
/// </summary>
public class ZoomCamera : MonoBehaviour
{
	public float zoomFactor = 1f;

	public void gameOver()
	{
		float height = Singleton<VarManager>.Instance.GetVar<float>(VarKey.DISTANCE);
		zoomFactor = Mathf.Max(1f, height / (camera.orthographicSize * 2f));
		NELogger.Log("Camera zooms out by " + zoomFactor);
	}
}

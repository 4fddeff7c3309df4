using UnityEngine;

/// <summary>
/// The water that fills the brick's column: a container child whose clip takes the column's size.
/// </summary>
public class WaterFullAnimation : MonoBehaviour
{
	public string resourceName;
	public float startPosY;
	public float length;
	public int size;
	public float moveToPosY;

	public GameObject containerObj;

	public Vector2 clip;

	void Awake()
	{
		containerObj = new GameObject("WaterContainer");
		containerObj.transform.SetParent(transform, false);
	}

	public void UpdateClip(float width, float height)
	{
		clip = new Vector2(width, height);
	}
}

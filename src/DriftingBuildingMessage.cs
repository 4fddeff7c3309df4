using UnityEngine;

/// <summary>
/// The message of a landmark passed: its word sprite and reward label slide in, stay a moment and
/// go.
/// </summary>
public class DriftingBuildingMessage : MonoBehaviour
{
	private const float STAY_TIME = 1.6f;

	private Vector3 _moveInPosition;

	public void UseSprite(string spriteName, int width, int height)
	{
		UISprite sprite = GetComponent<UISprite>();
		sprite.spriteName = spriteName;
		sprite.width = width;
		sprite.height = height;
	}

	public void UseLabel(string text)
	{
		GetComponent<UILabel>().text = text;
	}

	public void SetMoveInPosition(Vector3 position)
	{
		_moveInPosition = position;
	}

	public void MoveIn()
	{
		NELogger.Log("Landmark passed: " + GetComponent<UISprite>().spriteName + " " + GetComponent<UILabel>().text);
		iTween.MoveTo(gameObject, iTween.Hash("position", _moveInPosition, "islocal", true, "time", 0.5f));
		Destroy(gameObject, STAY_TIME);
	}
}

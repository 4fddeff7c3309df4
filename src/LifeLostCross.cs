/*
 * Places a marker over a brick in UI space, then destroys it after time seconds or at game end.
 * The position needs both the brick and the UI camera. Start and the brick setter each try to
 * place it, so whichever runs last does the work. _positioned limits this to once. The same step
 * schedules the timed removal.
 */
using UnityEngine;

using Social;
using Tasks;

public class LifeLostCross : MonoBehaviour
{
	public LifeLostCross () {}
	
	public float time = 0.5f;
	
	private Camera _camera;
	private Brick _brick;
	private bool _positioned;
	
	private void Start() {
		this.transform.localPosition = new Vector3(0f, 25, 0f);
		this.transform.localScale = new Vector3(1f, 1f, 1f);
		this._camera = GameObject.Find("UI Root (2D)").camera;
		if (this.brick != null) {
			this._PositionCross();
		}
		EventManager.Instance.AddEventListener(GameEvent.END_GAME, this._HandleEnd); 
	}
	
	private void _Remove() {
		Destroy(this.gameObject);
	}
	
	private void OnDestroy() {
		if (EventManager.exists) {
			EventManager.Instance.RemoveEventListener(GameEvent.END_GAME, this._HandleEnd);
		}
	}

	private void _HandleEnd (EventData msg)
	{
		// The pending timed removal is cancelled before destroying at once.
		this.CancelInvoke ("_Remove");
		this._Remove();
	}
	
	[HideInInspector]
	public Brick brick {
		get {
			return this._brick;
		}
		set {
			this._brick = value;
			if (this._brick != null && this._camera != null) {
				this._PositionCross();
			}
		}
	}
	
	private void _PositionCross() {
		if (this._positioned) {
			return;
		}
		
		this._positioned = true;
		// The brick's world position is projected to the screen by the main camera, then back
		// through the UI camera into UI world space.
		Vector3 screenPos = Camera.main.WorldToScreenPoint(new Vector3(this.brick.transform.position.x, this.brick.transform.position.y, Camera.main.nearClipPlane));
		Vector3 worldPos = this._camera.ScreenToWorldPoint(screenPos);
		// Keeps the marker on screen: y is at least -0.9 and x stays within ±0.47, so an x of 0.6
		// becomes 0.47.
		if (worldPos.y < -0.9f) {
			worldPos.y = -0.9f;
		}
		if (worldPos.x < -0.47f) {
			worldPos.x = -0.47f;
		} else if (worldPos.x > 0.47f) {
			worldPos.x = 0.47f;
		}
		
		this.transform.position = worldPos;
		
		this.Invoke("_Remove", time);
	}
}

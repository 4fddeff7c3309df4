/*
 * Keeps this UI object over a scene object. Each frame, the target position plus an offset is
 * projected to the screen by the main camera, then brought into world space through the UI camera.
 */
using UnityEngine;

public class ObjectFollower : MonoBehaviour {
	private Camera _camera;
	private GameObject _object;
	private Vector3 _axis;
	private Vector3 _offset;
	
	public ObjectFollower () {}
	
	private void Start () {
		this._camera = GameObject.Find("UI Root (2D)").camera;
		if (this._object != null) {
			this._SetPosition();
		}
	}
	
	public void FollowObject(GameObject obj, Vector3 axis, Vector3 offset) {
		this._object = obj;
		this._axis = axis;
		this._offset = offset;
	}
	
	private void Update () {
		if (this._object != null) {
			this._SetPosition ();
		}
	}
	
	private void _SetPosition() {
		Vector3 objectWorldPos = this._object.transform.position + this._offset;
		Vector3 screenPos = Camera.main.WorldToScreenPoint(objectWorldPos);
		Vector3 worldPos = this._camera.ScreenToWorldPoint(screenPos);
		Vector3 pos = this.transform.position;
		// Only axes with a nonzero component are copied; an axis of (1,0,0) follows x only and
		// keeps the current y and z.
		if (this._axis.x != 0) {
			pos.x = worldPos.x;
		}
		if (this._axis.y != 0) {
			pos.y = worldPos.y;
		}
		if (this._axis.z != 0) {
			pos.z = worldPos.z;
		}
		this.transform.position = pos;
	}
}

using UnityEngine;

public class PointerSeter : MonoBehaviour {
	public Transform _camera;
	
	// Update is called once per frame
	void Update () {
		// Follows only the camera's yaw, so the pointer stays level whatever the pitch.
		transform.rotation=Quaternion.Euler(0,_camera.eulerAngles.y,0);
	}
}

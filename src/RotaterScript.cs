using UnityEngine;

public class RotaterScript : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Turns 2 degrees per second about Y regardless of frame rate, so a full turn takes 180 s.
		transform.Rotate(0,2*Time.deltaTime,0);
	}
}

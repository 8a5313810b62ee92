/*
 * Exposes an axis choice, per-axis sensitivities of 5 and angle limits of ±360 on X and ±60 on Y
 * as fields.
 */
using UnityEngine;

public class Mouseroation : MonoBehaviour {
	
	public enum RotationAxes{MouseXAndY=0,MouseX=1,MouseY=2}	
	public RotationAxes axes;
	private float rotationY=0f;
	public float sensitivityX=5f;
	public float sensitivityY=5f;
	public float minimumX=-360f;
	public float maximumX=360f;
	public float minimumY=-60f;
	public float maximumY=60f;

	// Update is called once per frame
	void Update () {
		
		
	}

}

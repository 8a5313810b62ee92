/*
 * Counts trigger overlaps. Entering sets GD._isGostCollide and _collideMat, and once exits bring
 * _triggerCount back to zero, the starting material returns and the flag clears.
 */
using UnityEngine;

public class TriggerDetectionScript : MonoBehaviour {
	public Material _collideMat;
	public Material _transformMat;
	private Renderer _renderer;
	public int _triggerCount;

	void Start(){
		_renderer = transform.GetComponent<Renderer> ();
		_transformMat = transform.GetComponent<Renderer> ().material;
	}
	void OnTriggerEnter(Collider other){
		GD._isGostCollide = true;
		_renderer.material = _collideMat;
		TriggerEnterExitHandller (1);
	}
	void OnTriggerExit(Collider other){
		// A zero count is left alone, so an exit after ResetTriggerCount cannot push the count
		// below zero.
		if(_triggerCount==0){
			return;
		}
		TriggerEnterExitHandller (-1);

		exitTriggerManagement();
	}
	public void exitTriggerManagement(){
		if (_triggerCount == 0) {
			GD._isGostCollide = false;
			_renderer.material = _transformMat;
		}
	}
	public void TriggerEnterExitHandller(int _count){
		_triggerCount += _count;
	}
	public void ResetTriggerCount(){
		_triggerCount = 0;
	}
}

/*
 * Fades a sprite's alpha. setValue sets the start value and direction, and Update then steps alpha
 * by _fadeSpeed per second until it reaches 0 or 1.
 */
using UnityEngine;

public class Fading : MonoBehaviour {
	public SpriteRenderer _fadeOutTexure;
	public float _fadeSpeed=0.8f;
	private int _drawDepth=-1000;
	private float _alpha=1.0f;
	private int _fadeDir=-1;
	private bool _isStart;
	
	void Update () {
		if (_isStart) {
			_alpha+=_fadeDir*_fadeSpeed*Time.deltaTime;

			// Clamping makes alpha land exactly on 0 or 1, so the equality test below can stop the
			// fade. At a speed of 0.8, a full fade takes 1.25 seconds.
			_alpha=Mathf.Clamp01(_alpha);
			_fadeOutTexure.color=new Color(255,255,255,_alpha);

			if(_fadeOutTexure.color.a==1|| _fadeOutTexure.color.a==0){
				_isStart=false;
			}
            Debug.Log("hi....");
		}
	}
	public void setValue(int fadDir){
		if (fadDir == 1) {
			_alpha=0;
			_fadeDir=1;

			_fadeOutTexure.color=new Color(255,255,255,0);
		}
		else{

			_alpha=1;
			_fadeDir=-1;
			_fadeOutTexure.color=new Color(255,255,255,1);
		}
		_isStart = true;


	}
	public void _fadOut(){
		 setValue(-1);
	}
	public void _fadIn(){
		 setValue(1);
	}

}

/*
 * Tells single from double left clicks with a 0.25-second timer; both handlers only clear
 * _isWaitingForSecondClick.
 */
using UnityEngine;

public class ClickManager : MonoBehaviour {
	private bool _isWaitingForSecondClick;
	private float _singleClickThresholdTime=0.25f;

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
			if(!_isWaitingForSecondClick)
			{
				_isWaitingForSecondClick=true;
				// A second press before this call runs cancels it and counts as a double click.
				Invoke("_FireSingleClick",_singleClickThresholdTime);
			}
			else
			{
				CancelInvoke("_FireSingleClick");
				_FireDoubleClick();
			}
	}
	void _FireSingleClick()
	{
		_isWaitingForSecondClick=false;
	}
	void _FireDoubleClick()
	{
		_isWaitingForSecondClick=false;
	}
}

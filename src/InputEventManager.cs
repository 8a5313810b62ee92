/*
 * Turns mouse-button input and touchpad gestures into static click, swipe and positioning events
 * that other components subscribe to. Update follows one press from down through hold to release.
 * While the button is held, it compares the current pointer with the press point and fires swipe
 * or positioning events. On release, a short press that barely moved fires a click, and the camera
 * rotation setter runs. The touchpad handler maps its four directions to larger swipe and
 * positioning values. Those gestures are gated by timeFactor, which measures from the same press
 * time that only the mouse-down branch records.
 */
using UnityEngine;
using System;

public class InputEventManager : MonoBehaviour
{
   
    bool _startAction;
    public SpawnManager _spawnManager;

    Vector3 _tempTikerDeltaVal;
    public UnityEngine.UI.Text _debugText;
    Vector2 _initialTouchpos;
    Vector2 _currentTouchpos;
    Quaternion _tempRotation;

    public Transform GVRControl;
    public Transform _menuObjects;
    public Transform _cameraHolder;

    public CameraMovementManager _cameraMovementManager;
    public CameraMovementManager _camMovementManager;

    float _tapDownTime;
    float _tapUpTime;
    float _tapDeltaTime;
    Vector3 _tapFirstPos;
    Vector3 _tapSecondPos;
    Vector3 _tapPosDelata;
    Vector2 _tikerDownTapVal;
    Vector2 _tikerConstantVal;
    Vector2 _tikerDeltaVal;

    public delegate void EventsWithNoParam();

    
    public static event EventsWithNoParam Custom_clickEvent;
    public static event EventsWithNoParam Custom_DoubleClickEvent;
  
    public delegate void EventsWithParam(float _value);
    public delegate void EventsWithTwoParam(float _value, int _side);

    public static event EventsWithParam Custom_SwipeEvent;
    public static event EventsWithParam Custom_PositioningEvent;

    public static void Notify_CustomClickEvent()
    {

    }

    void Awake()
    {
        // The touchpad must exist before the handler is attached in OnEnable, and the handler is
        // detached in OnDisable so a disabled object gets no touch events.
        OVRTouchpad.Create();
    }
    void OnEnable()
    {
        OVRTouchpad.TouchHandler += HandleTouchHandler;
    }
    void OnDisable()
    {
        OVRTouchpad.TouchHandler -= HandleTouchHandler;
    }
    void Start()
    {
        _tapDownTime = 0;
        _tapUpTime = 0;
        _tapDeltaTime = 0;
    }

    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            _tapDownTime = 0f;
            // This press time is shared. timeFactor reads it both here on release and in the
            // touchpad handler.
            _tapDownTime = Time.time;
            _tapFirstPos = Input.mousePosition;
            _tikerDownTapVal = Input.mousePosition;
        }

        if (Input.GetMouseButton(0))
        {
            _tikerConstantVal = Input.mousePosition;
            // The delta is press point minus current point, so the sign is inverted. For example,
            // pressing at x=100 and dragging to x=130 gives x=-30, which fires a swipe of -0.5.
            _tikerDeltaVal = _tikerDownTapVal - _tikerConstantVal;

            // A horizontal swipe needs x to dominate and y to stay under 50 pixels, and it is
            // suppressed in play mode. In play mode a mostly horizontal drag fires nothing,
            // because the vertical branch below requires |y| > |x|.
            if (Mathf.Abs(_tikerDeltaVal.x) > Mathf.Abs(_tikerDeltaVal.y) && Mathf.Abs(_tikerDeltaVal.y) < 50 && !GD._isPlayMode)
            {
                // The 20-pixel dead zone ignores small jitter. Past it, the event fires again on
                // every frame the button stays held, so subscribers receive a stream of calls
                // rather than one.
                if (_tikerDeltaVal.x > 20f)
                {
                    if (Custom_SwipeEvent != null)
                        Custom_SwipeEvent(0.5f);
                }

                else if(_tikerDeltaVal.x < -20f )
                {
                    if (Custom_SwipeEvent != null)
                        Custom_SwipeEvent(-0.5f);
                }

            }

            else if (Mathf.Abs(_tikerDeltaVal.y) > Mathf.Abs(_tikerDeltaVal.x) && Mathf.Abs(_tikerDeltaVal.x) < 50)
            {
               
                if (_tikerDeltaVal.y>20f)
                {
                    if (Custom_PositioningEvent != null)
                        Custom_PositioningEvent(-1);
                    
                }

                else if (_tikerDeltaVal.y < -20f)
                {
                    if (Custom_PositioningEvent != null)
                      Custom_PositioningEvent(1);
                }
            }


        }

        if (Input.GetMouseButtonUp(0))
        {
            _tapSecondPos = Input.mousePosition;
            _tapPosDelata = (_tapSecondPos - _tapFirstPos);
            // Besides returning the press duration, timeFactor stores the release time. A click
            // needs less than 0.4 s and under 5 pixels of travel on each axis.
            if (timeFactor() < 0.4f)
            {
                if (Mathf.Abs(_tapPosDelata.x) < 5f && Mathf.Abs(_tapPosDelata.y) < 5f)
                    _FireSingleClick();

            }

            // This runs on every release, whether or not the release counted as a click.
            _camMovementManager.RotaionSeter();

        }

    }
    /// <summary>
    /// Returns the seconds elapsed since the last mouse-down recorded in _tapDownTime. The fields
    /// it writes are only read back through its return value.
    /// </summary>
    float timeFactor()
    {
        _tapUpTime = Time.time;
        _tapDeltaTime = _tapUpTime - _tapDownTime;
        return _tapDeltaTime;
    }

    void _FireSingleClick()
    {
        if (Custom_clickEvent != null)
        {
            Custom_clickEvent();
        }
    }

    void _FireDoubleClick()
    {
        if (Custom_DoubleClickEvent != null && !GD._isPlayMode)
        {
            Custom_DoubleClickEvent();
        }
    }


    /// <summary>
    /// The cast assumes the touchpad always passes TouchArgs. Any other EventArgs type throws
    /// InvalidCastException.
    /// </summary>
    void HandleTouchHandler(object sender, EventArgs e)
    {

        OVRTouchpad.TouchArgs touchArgs = (OVRTouchpad.TouchArgs)e;
        
       if (touchArgs.TouchType == OVRTouchpad.TouchEvent.Left)
        {
            // Left and right touchpad gestures fire swipes of +10 and -10. They fire only outside
            // play mode, and only within 0.4 s of the last recorded mouse press.
            if (!GD._isPlayMode && timeFactor()< 0.4f)
            {
                if (Custom_SwipeEvent != null)
                    Custom_SwipeEvent(10f);           
            }
        }

        if (touchArgs.TouchType == OVRTouchpad.TouchEvent.Right)
        {
            if (!GD._isPlayMode && timeFactor() < 0.4f)
            {
                if (Custom_SwipeEvent != null)
                    Custom_SwipeEvent(-10f);

            }
        }

        if (touchArgs.TouchType == OVRTouchpad.TouchEvent.Up)
        {
            // Up and down gestures fire positioning values of +5 and -5. The 0.4 s window applies
            // to them too, but play mode does not block them.
            if (timeFactor() < 0.4f)
            {
                if (Custom_PositioningEvent != null)
                    Custom_PositioningEvent(5f);
            }
        }
        if (touchArgs.TouchType == OVRTouchpad.TouchEvent.Down )
        {
            if (timeFactor() < 0.4f)
            {
                if (Custom_PositioningEvent != null)
                    Custom_PositioningEvent(-5);
            }
        }
    }

}

/*
 * Moves a camera rig from input events. Positioning events push the holder along the pointer's
 * forward and clamp it to a box in x and z. Update reads the camera's roll, and while it is tilted
 * it turns the holder around the camera pointer by parenting it under a pivot. _startRotate is
 * shared by both paths: it is set on the first turning frame and cleared when the holder is
 * detached, either when the tilt ends or when a move arrives. Both paths also report tutorial
 * progress, ending the tilt step after more than 40 degrees of turn and the move step after more
 * than 5 units of z travel.
 */
using UnityEngine;

[System.Serializable]
public class Boundary
{
    public float xMin, xMax, zMin, zMax;
}

public class CameraMovementManager : MonoBehaviour {

    public Transform _cameraHolder;
    public Transform _pointer;
    public Transform _enviroment;
    private float _tempDelta;
    public Transform _tempCamHolder;
    public Transform _cameraPointer;
    public Boundary boundary;
    public bool _startRotate;

    public Transform _camera;

    public TutsManager _tutManager;
    private float _rotateValue;
    private float _posValue;


    private bool _isTutFirstPosMove;
	public Transform GVRControl;


    void OnEnable()
    {
        InputEventManager.Custom_PositioningEvent += Custom_PositioningEvent_EH;
    }

    void OnDisable()
    {
        InputEventManager.Custom_PositioningEvent -= Custom_PositioningEvent_EH;

    }

    void Update()
    {   
        // A roll of 25 to 60 degrees turns one way, and 300 to 335 (a roll of -25 to -60) turns
        // the other. A roll outside both bands, such as a level head, falls through and ends the
        // turn.
        if (_camera.eulerAngles.z > 25)
        {
            if (_camera.eulerAngles.z < 60)
            {
                Custom_RotateEvent_EH(-2);
                return;
            }
        }

        if (_camera.eulerAngles.z < 335)
        {
            if (_camera.eulerAngles.z > 300)
            {
                Custom_RotateEvent_EH(2);
                return;
            }
        }
        if (_startRotate)
        {
            _cameraHolder.parent = null;
        }
        _startRotate = false;
    }


    public void Custom_RotateEvent_EH(float _direction)
    {
        if (!_startRotate)
        {
            _startRotate = true;
            _tempCamHolder.position = _cameraPointer.position;
            _cameraHolder.SetParent(_tempCamHolder);
            _rotateValue = _tempCamHolder.eulerAngles.y;
        }
        // With a direction of ±2 this is 20 degrees a second, about 0.33 a frame at 60 frames per
        // second.
        _tempCamHolder.Rotate(0, 10 * Time.deltaTime * _direction, 0);
        if (_tutManager._Tuts_TiltControls)
        {
            // The turn is the yaw now less the yaw at the start of this tilt, taken the short way
            // round so that passing 0 does not count as nearly 360; it must pass 40.
            if (Mathf.Abs(Mathf.DeltaAngle(_rotateValue, _tempCamHolder.eulerAngles.y)) > 40)
            {
                _tutManager.TiltOff();
            }

        }

    }

    void Custom_PositioningEvent_EH(float _direction)
    {
        if (_startRotate)
        {
            RotaionSeter();
        }
        _cameraHolder.Translate(_pointer.forward * Time.deltaTime * _direction * 9f, Space.World);
        _cameraHolder.position = new Vector3(Mathf.Clamp(_cameraHolder.position.x, boundary.xMin, boundary.xMax), _cameraHolder.position.y, Mathf.Clamp(_cameraHolder.position.z, boundary.zMin, boundary.zMax));
        if ((!_isTutFirstPosMove) && (_tutManager._Tuts_MoveControls))
        {
            _posValue = _cameraHolder.position.z;
            _isTutFirstPosMove = true;
        }
        if (_tutManager._Tuts_MoveControls)
        {
            // The move is the z now less the starting z, and ends the move step once it exceeds 5.
            if (Mathf.Abs(_posValue - _cameraHolder.position.z) > 5)
            {
                _tutManager.MOveOff();
            }

        }

    }

    public void RotaionSeter()
    {
        _cameraHolder.parent = null;
        _startRotate = false;
    }
}

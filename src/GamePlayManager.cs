/*
 * Drives building and playing with dominoes from a pointer ray. Each Update casts from _pointer_1
 * toward _pointer_2 and, by the tag it hits, sets flags such as _isRayCast, _canModeChange,
 * _isForceActive, _canChangeDeletMode and _isGazeForDelet, and in delete mode it swaps a hover
 * material onto the aimed domino. A click then reads those flags to choose one action: spawn a
 * domino, switch between play and building mode, push the aimed domino, toggle delete mode, or
 * delete or release a domino. Swipes rotate the ghost holder. Mode changes show or hide matching
 * pairs of UI objects and set Time.timeScale. Tutorial mode takes its own raycast branch and
 * reports its steps to TutsManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour {

    /// <summary>
    /// Both raycasts in Update write this, and StartDominoForce reads it again, so it holds
    /// whichever hit was written last.
    /// </summary>
    RaycastHit hit;
    public Transform _movingObject;
    public Transform _gostHolder;
    public Transform _mainCamera;
    public SpawnManager _spawnManager;
    /// <summary>
    /// True in building mode; a click while the first ray is on a Button flips it to play mode and
    /// back.
    /// </summary>
    private bool _isPlacementMode = true;
    public Text _ModeText;
	public Text _ModeText2;
	public Sprite _playModeTexure;
    public Sprite _buildingModeTexure;
    public SpriteRenderer _modeChanger;
	public SpriteRenderer _modeChanger2;
    public GameObject _gostCollider;
    public GameObject _AudioBox;
    public GameObject _AudioBox2;
    public Image _rotateImage;
    public TriggerDetectionScript _triggerDetectionScript;
    private bool _isRayCast;
    private float _rotaionVal;
    private bool _canModeChange;
    private bool _isForceActive;
    private bool _isDelete;
    private bool _isDominoInGaze;
    public GameObject _colorHolder;
    private Transform _tempHitTransform;
    private Transform _selectDomino;
    public Transform _hitPointRef;
    public Transform _dominoHolder;

    private Transform _selctDominoForEdit;
    private float _timeCounter;
    private bool _canChangeDeletMode;
    private bool _isGazeForDelet;
    private Vector3 _gostColliderPos;
    public Color _gostColor;
    public Color _dominoColor;
    public Material _gostMat;
    public Material _dominoMAt;

    public TextMesh _deleteStateText;
	public TextMesh _deleteStateText2;
    public Transform _centerDot;

    private Transform _reycastdir;

    public Transform _dummy;

    public GameObject _guidedImage;

    public GameObject _ClearButton;
    public GameObject _playModeButton;
    public GameObject _DeletModeButton;
    public GameObject _saveButton;
	public GameObject _ClearButton2;
	public GameObject _playModeButton2;
	public GameObject _DeletModeButton2;
	public GameObject _saveButton2;
    public TutsManager _tutsManager;
    public GameObject _undoButton;
    public GameObject _mainmenuButton;
    public GameObject _DeleteTogleText;
	public GameObject _undoButton2;
	public GameObject _mainmenuButton2;
	public GameObject _DeleteTogleText2;
    public Text _actionText;

    public TextMesh _gameStateText;
	public TextMesh _gameStateText2;


    public Transform _pointer_1;
    public Transform _pointer_2;


    public Material _hoverMat;
    public Material _tempMat;
    /// <summary>
    /// True while the aimed domino wears _hoverMat and its own material is held in _tempMat;
    /// cleared once that material is given back.
    /// </summary>
    public bool _matAssigned;
    /// <summary>
    /// The domino aimed at in the previous delete-mode frame, used to notice when the aim moves to
    /// a different one.
    /// </summary>
    public Transform _oldDominoTrans;
    void Awake()
    {

        _oldDominoTrans = null;




        // A stored TutorCount below 1, including a missing key, marks the first run. The counter
        // is raised so later runs skip this branch, and tutorial mode is switched on.
        if (PlayerPrefs.GetInt("TutorCount") < 1)
        {
            PlayerPrefs.SetInt("TutorCount", PlayerPrefs.GetInt("TutorCount") + 1);
            GD._isTutorialMode = true;
            if (GD._freeMode)
            {
                if (PlayerPrefs.GetInt("Tutor") == 0)
                {
                    PlayerPrefs.SetInt("Tutor", 1);
                }
            }
            else
            {
                PlayerPrefs.SetInt("Tutor", 2);
                _guidedImage.SetActive(true);
                // pattrnNom counts from 1, so a value of 3 shows child 2; it must lie between 1
                // and the number of children.
                _guidedImage.transform.GetChild(PlayerPrefs.GetInt("pattrnNom") - 1).gameObject.SetActive(true);
            }

        }
        else
        {
            if (GD._freeMode)
            {
                _guidedImage.SetActive(false);
            }
            else
            {
                _guidedImage.SetActive(true);
                _guidedImage.transform.GetChild(PlayerPrefs.GetInt("pattrnNom") - 1).gameObject.SetActive(true);
            }
        }
        GD.ResetFun();
        _reycastdir = _mainCamera;
        _modeChanger.sprite = _playModeTexure;
		_modeChanger2.sprite = _playModeTexure;
        _gostCollider.SetActive(true);
        _rotateImage.fillAmount = 0;
        _timeCounter = 0;
        _gostColor = _gostCollider.GetComponent<Renderer>().material.color;
    }

    // Use this for initialization
    void Start()
    {
        Screen.fullScreen = true;
        print("hi fade called");
    }



    void OnEnable()
    {
        InputEventManager.Custom_clickEvent += Custom_clickEvent_EH;
        InputEventManager.Custom_SwipeEvent += Custom_SwipeEvent_EH;
        InputEventManager.Custom_DoubleClickEvent += Custom_DoubleClickEvent_EH;
    }

    void OnDisable()
    {
        InputEventManager.Custom_clickEvent -= Custom_clickEvent_EH;
        InputEventManager.Custom_SwipeEvent -= Custom_SwipeEvent_EH;
        InputEventManager.Custom_DoubleClickEvent -= Custom_DoubleClickEvent_EH;
    }


    void Custom_clickEvent_EH()
    {
        // Branches by state: not deleting and nothing held; holding a domino; deleting with the
        // aim off the delete button; deleting with the aim on it. Within the first branch, a
        // surface hit takes priority over the mode button, then the push target, then the delete
        // button.
        if (!_isDominoInGaze && !_isDelete)
        {
            if (_isRayCast)
            {
                _spawnManager.DominSpawnFun();
            }
            else if (_canModeChange)
            {
                _isPlacementMode = !_isPlacementMode;
                if (!_isPlacementMode)
                {
                    PlayModeFun();
                }
                else
                {
                    BuildingModeFun();
                }
            }
            else if (_isForceActive)
            {

                StartDominoForce();

            }
            else if (_canChangeDeletMode)
            {
                DeleteMode();
            }
            else
            {
                print("No condition is true");
            }
        }
        else if (_isDominoInGaze && !_isDelete)
        {
            // A held domino is released only onto a surface and only while GD._isGostCollide is
            // false.
            if (_isRayCast && !GD._isGostCollide)
            {
                DominoRelese();
            }
            else if (_canChangeDeletMode)
            {
                DeleteMode();
            }
        }
        else if (_isDelete && !_canChangeDeletMode)
        {
            if (_isGazeForDelet)
            {
                DeletDomino();
            }
        }
        else if (_canChangeDeletMode && _isDelete)
        {
            DeleteMode();
        }
    }

    /// <summary>
    /// Setting GD._isEditMode sends the first raycast in Update to its miss branch, which clears
    /// _isRayCast and _canModeChange each frame until the flag is set false again.
    /// </summary>
    void Custom_DoubleClickEvent_EH()
    {
        if (_isRayCast)
        {
            GD._isEditMode = true;
            EnterEditMode();
        }

    }

    void DeleteMode()
    {
        print("FirstDelete");
        // Each call flips delete mode, so the same click on the Delete tag both enters and leaves
        // it.
        _isDelete = !_isDelete;
        if (_isDelete)
        {
            enterDeleteMode();
        }
        else
        {
            exitDeleteMode();
        }
    }


    /// <summary>
    /// Hides the ghost and the play, clear, audio, undo, save and main-menu objects in both UI
    /// sets. With _isDelete set, a click can then only delete the aimed domino or toggle back.
    /// </summary>
    void enterDeleteMode()
    {
        print("Inside enterDeleteMode");
        // A held domino is released first, so its collider and gravity come back before deleting
        // starts.
        if (_isDominoInGaze)
        {
            DominoRelese();
            _isDominoInGaze = false;
            GD._isEditMode = false;
        }
        _deleteStateText.text = "Go Back";
        _ModeText.text = "Delete Mode";
		_deleteStateText2.text = "Go Back";
		_ModeText2.text = "Delete Mode";

        _gostCollider.SetActive(false);
        _playModeButton.SetActive(false);
        _ClearButton.SetActive(false);
        _AudioBox.SetActive(false);
        _undoButton.SetActive(false);
        _saveButton.SetActive(false);
        _mainmenuButton.SetActive(false);

		_playModeButton2.SetActive(false);
		_ClearButton2.SetActive(false);
		_AudioBox2.SetActive(false);
		_undoButton2.SetActive(false);
		_saveButton2.SetActive(false);
		_mainmenuButton2.SetActive(false);

        if (GD._isTutorialMode && _tutsManager._Tuts_DeleteDomino)
        {
            _tutsManager.enterInDeleteMode();
        }

    }

    void exitDeleteMode()
    {
        _deleteStateText.text = "Delete";
        _ModeText.text = "Building Mode";

		_deleteStateText2.text = "Delete";
		_ModeText2.text = "Building Mode";

        _DeleteTogleText.SetActive(false);
        _gostCollider.SetActive(true);
        _playModeButton.SetActive(true);
        _ClearButton.SetActive(true);
        _AudioBox.SetActive(true);
        _undoButton.SetActive(true);
        _saveButton.SetActive(true);
        _mainmenuButton.SetActive(true);

		_DeleteTogleText2.SetActive (false);
		_gostCollider.SetActive(true);
		_playModeButton2.SetActive(true);
		_ClearButton2.SetActive(true);
		_AudioBox2.SetActive(true);
		_undoButton2.SetActive(true);
		_saveButton2.SetActive(true);
		_mainmenuButton2.SetActive(true);

        // If the ghost was left touching something, the trigger script's count is zeroed and its
        // exit handling is run before the ghost is used again.
        if (GD._isGostCollide)
        {
            _triggerDetectionScript._triggerCount = 0;
            _triggerDetectionScript.exitTriggerManagement();
        }

        if (GD._isTutorialMode && _tutsManager._Tuts_DeleteDomino)
        {
            _tutsManager.ExitInDeleteMode();
        }
    }

    /// <summary>
    /// Deletes the domino that Update last stored in _selectDomino.
    /// </summary>
    void DeletDomino()
    {
        _spawnManager.DeleteDomino(_selectDomino);
    }

    /// <summary>
    /// Entering and leaving edit mode reuse the spawn manager's play and building preparations.
    /// </summary>
    void EnterEditMode()
    {
        _spawnManager.ReadyForPlayMode();
    }

    void ExiteEditMode()
    {
        _spawnManager.ReadyForBuildingMode();
    }

    void DominoSelect(Transform t)
    {
        _selctDominoForEdit = t;
        t.GetComponent<BoxCollider>().enabled = false;
        t.GetComponent<Rigidbody>().useGravity = false;
        t.GetComponent<Rigidbody>().isKinematic = true;
        _selctDominoForEdit.SetParent(_gostHolder.transform);
        _gostColliderPos = _gostCollider.transform.localPosition;
        _dummy.position = t.position - new Vector3(0, 1f, 0);
        _rotateImage.fillAmount = 0;
        _triggerDetectionScript._triggerCount = 0;
        _triggerDetectionScript.exitTriggerManagement();
        _dominoColor = _selctDominoForEdit.GetComponent<Renderer>().material.color;
        _dominoColor.a = 0.5f;
        _selctDominoForEdit.GetComponent<Renderer>().material.SetColor("_Color", _dominoColor);

        _gostColor = _gostCollider.GetComponent<Renderer>().material.color;
        _gostColor.a = 0f;
        _gostCollider.GetComponent<Renderer>().material.SetColor("_Color", _gostColor);
        _centerDot.LookAt(_dummy);
        _reycastdir = _centerDot;
        t.localPosition = new Vector3(0, 1, 0);
        _gostCollider.transform.localRotation = _selctDominoForEdit.localRotation;
        _colorHolder.SetActive(false);
    }

    void DominoRelese()
    {
        // While both the tilt and move tutorial steps are active, the release is refused and the
        // domino stays held.
        if (_tutsManager._Tuts_TiltControls && _tutsManager._Tuts_MoveControls)
        {
            return;
        }
        GD._isEditMode = false;
        _selctDominoForEdit.SetParent(_dominoHolder);

        if (_isDelete)
        {
            // In delete mode the domino goes back to the position its DominoVo recorded, not to
            // where it was carried.
            _selctDominoForEdit.position = _selctDominoForEdit.GetComponent<DominoVo>()._position;
        }
        _gostCollider.transform.localPosition = _gostColliderPos;
        _selctDominoForEdit.GetComponent<BoxCollider>().enabled = true;
        _selctDominoForEdit.GetComponent<Rigidbody>().useGravity = true;
        _selctDominoForEdit.GetComponent<Rigidbody>().isKinematic = false;
        // Restores full opacity on the domino and half opacity on the ghost.
        _dominoColor.a = 1f;
        _selctDominoForEdit.GetComponent<Renderer>().material.SetColor("_Color", _dominoColor);
        _gostColor = _gostCollider.GetComponent<Renderer>().material.color;
        _gostColor.a = 0.5f;
        _gostCollider.GetComponent<Renderer>().material.SetColor("_Color", _gostColor);
        _reycastdir = _mainCamera;
        _isDominoInGaze = false;
        GD._isChange = true;
        _selctDominoForEdit.GetComponent<DominoVo>().DominoplaceSetter();


        
    }

    /// <summary>
    /// Leaves delete mode and hides the building controls on both UI sets. It swaps the mode sprite
    /// to the building icon, labels the state button Build, and tells the tutorial when its play
    /// step is active.
    /// </summary>
    void PlayModeFun()
    {
        _isDelete = false;
        GD._isPlayMode = true;
        _ModeText.text = "Play Mode";
		_ModeText2.text = "Play Mode";
        _modeChanger.sprite = _buildingModeTexure;
		_modeChanger2.sprite = _buildingModeTexure;
        _gostCollider.SetActive(false);
        _spawnManager.ReadyForPlayMode();
        _colorHolder.SetActive(false);
        _ClearButton.SetActive(false);
        _AudioBox.SetActive(false);
        _undoButton.SetActive(false);
        _colorHolder.SetActive(false);
		_ClearButton2.SetActive(false);
		_AudioBox2.SetActive(false);
		_undoButton2.SetActive(false);
		
        _spawnManager.ReadyForPlayMode();
        _gameStateText.text = "Build";
		_gameStateText2.text = "Build";

        // Doubles game speed for the run: physics and every Time.deltaTime-scaled motion,
        // including the camera's moves and turns, go twice as fast until BuildingModeFun sets it
        // back to 1.
        Time.timeScale = 2f;

        _DeletModeButton.SetActive(false);
        _saveButton.SetActive(false);
		_DeletModeButton2.SetActive(false);
		_saveButton2.SetActive(false);
        if (_tutsManager._Tuts_Play)
        {
            _tutsManager.playOff();
        }
    }

    /// <summary>
    /// Reverses PlayModeFun: shows the building controls on both UI sets, restores the play-mode
    /// sprite and normal time scale, and ends the construct tutorial step when it is active.
    /// </summary>
    void BuildingModeFun()
    {
        GD._isPlayMode = false;
        _ModeText.text = "Building Mode";
        _gameStateText.text = "Play";
        _modeChanger.sprite = _playModeTexure;

		_ModeText2.text = "Building Mode";
		_gameStateText2.text = "Play";
		_modeChanger2.sprite = _playModeTexure;

        _modeChanger2.sprite = _playModeTexure;
		Debug.Log ("Reached here test2");
        _gostCollider.SetActive(true);

        _spawnManager.ReadyForBuildingMode();
        _ClearButton.SetActive(true);
        _AudioBox.SetActive(true);

        _DeletModeButton.SetActive(true);
        _saveButton.SetActive(true);

        _undoButton.SetActive(true);


		_ClearButton2.SetActive(true);
		_AudioBox2.SetActive(true);

		_DeletModeButton2.SetActive(true);
		_saveButton2.SetActive(true);

		_undoButton2.SetActive(true);

        Time.timeScale = 1f;
        if (_tutsManager._Tuts_Cunstruct)
        {
            _tutsManager.constructModeOff();
        }
    }

    /// <summary>
    /// Swipes add up in _rotaionVal, and the rotation is set to that total rather than added to the
    /// current one: swipes of 10, 15 and 10 give 35 degrees of yaw. The total carries over between
    /// spawns and modes.
    /// </summary>
    void Custom_SwipeEvent_EH(float _val)
    {

        _rotaionVal += _val;
        if (!GD._isTutorialMode)
        {
            if (_isDominoInGaze)
            {
                _selctDominoForEdit.localRotation = Quaternion.Euler(0, _rotaionVal, 0);
                _gostCollider.transform.localRotation = Quaternion.Euler(0, _rotaionVal, 0);

            }
            else
            {
                _gostHolder.localRotation = Quaternion.Euler(0, _rotaionVal, 0);
            }
        }

        else
        {
            _gostHolder.localRotation = Quaternion.Euler(0, _rotaionVal, 0);

            // The rotate step ends once the total passes 30 degrees in either direction, for
            // example at -35.
            if (_tutsManager._Tuts_RotateDomino && Mathf.Abs(_rotaionVal) > 30)
            {
                _tutsManager._Tuts_RotateDomino = false;
            }
        }
    }
    void Update()
    {
        // While a menu is open nothing is cast, and every aim flag keeps its last value.
        if (GD._isMenuActive)
        {
            return;
        }

        Debug.DrawRay(_pointer_1.position, _pointer_2.position - _pointer_1.position);

        // Casts from _pointer_1 through _pointer_2, up to 1000 units, skipping layer 2 (Unity's
        // Ignore Raycast) and layer 8. In edit mode the miss branch below runs instead.
        if (Physics.Raycast(_pointer_1.position, _pointer_2.position - _pointer_1.position, out hit, 1000, ~((1 << 2) | (1 << 8))) && !GD._isEditMode)
        {
            // Moving _pointer_2 onto the hit keeps the same direction and puts the ray's end on
            // what it touched. _hitPointRef follows the hit for StartDominoForce.
            _pointer_2.position = hit.point;
            _hitPointRef.position = hit.point;
            // Only in building mode do surface hits move the placement object and allow spawning;
            // in play mode a hit leaves _isRayCast at its previous value.
            if ( _isPlacementMode)
            {

                if (hit.collider.tag == "Surface")
                {
                    _movingObject.position = hit.point;
                    _isRayCast = true;
                }
                else
                {
                    _isRayCast = false;
                }
            }
            if (hit.collider.tag == "Button")
            {
                _canModeChange = true;
            }
            else
            {
                _canModeChange = false;
            }
        }
        else
        {
            _isRayCast = false;
            _canModeChange = false;
        }

        // A second ray along the same line, with no distance limit and no layer mask, so it can
        // hit layers the first ray skips; it sets the push and delete flags.
        if (!GD._isTutorialMode)
        {
            if (Physics.Raycast(_pointer_1.position, _pointer_2.position - _pointer_1.position, out hit))
            {
                if (GD._isMenuActive)
                {
                    return;
                }
                // Tags are checked in order: a domino in play mode becomes the push target, the
                // Delete tag allows toggling delete mode, and a domino in delete mode is
                // highlighted for deletion.
                if (hit.collider.tag == "Domino" && (!_isPlacementMode))
                {
                    _isForceActive = true;
                    _selectDomino = hit.collider.transform;
                }
                else if (hit.collider.tag == "Delete")
                {
                    _canChangeDeletMode = true;
                }
                else if (hit.collider.tag == "Domino" && _isDelete)
                {
                    _isGazeForDelet = true;
                    _canChangeDeletMode = false;
                    _selectDomino = hit.collider.transform;
                    // Hover swap, traced: aiming at A stores A's material in _tempMat and shows
                    // _hoverMat. Moving to B finds _matAssigned set and B different from A, so A
                    // gets _tempMat back and the flag clears. The next frame on B stores B's
                    // material and highlights it.
                    if(!_matAssigned)
                    {
                        _tempMat = _selectDomino.GetComponent<Renderer>().material;
                        _matAssigned = true;
                        _selectDomino.GetComponent<Renderer>().material = _hoverMat;
                    }
                    else
                    {
                        if (_oldDominoTrans != hit.transform && _oldDominoTrans != null)
                        {
                            print("New Domino");
                            _matAssigned = false;
                            _oldDominoTrans.GetComponent<Renderer>().material = _tempMat;
                        }
                    }
                    _oldDominoTrans = hit.transform;
                    
                }
                else
                {
                    // Aiming at anything else clears the push and delete flags and the fill, and
                    // in delete mode gives the last selected domino its _tempMat back.
                    _timeCounter = 0;
                    _matAssigned = false;
                    _rotateImage.fillAmount = 0;
                    _isForceActive = false;
                    _canChangeDeletMode = false;
                    _isGazeForDelet = false;
                    if (_isDelete)
                    {
                        if (_selectDomino != null)
                        {
                            if (_tempMat != null && _selectDomino.GetComponent<Renderer>().material != null)
                            { 
                                _selectDomino.GetComponent<Renderer>().material = _tempMat;
                            }
                           
                        }
                    }                   
                }


            }
            else
            {
                // A miss resets the delete aim and the fill, and in delete mode restores the
                // selected domino's material.
                _timeCounter = 0;
                _rotateImage.fillAmount = 0;
                _canChangeDeletMode = false;
                _isGazeForDelet = false;
                if (_isDelete)
                {
                    if (_selectDomino != null)
                    {
                        if (_tempMat != null && _selectDomino.GetComponent<Renderer>().material != null)
                        { 
                            _selectDomino.GetComponent<Renderer>().material = _tempMat;
                        }
                        
                        _matAssigned = false;
                    }
                  
                }
            }
        }

        else
        {
            // The tutorial branch casts up to 2000 units with no layer mask and is skipped in edit
            // mode. When it hits, its TutCollider check replaces the surface result from the first
            // ray for this frame.
            if (Physics.Raycast(_pointer_1.position, _pointer_2.position - _pointer_1.position, out hit, 2000) && !GD._isEditMode)
            {
                if (hit.collider.tag == "TutCollider")
                {
                    _isRayCast = true;
                }
                else
                {
                    _isRayCast = false;
                }

                // Delete is checked before Domino here, and a domino becomes the push target only
                // while the tutorial's play-force step is active.
                if (hit.collider.tag == "Delete")
                {
                    _canChangeDeletMode = true;
                    print("Changed _canChangeDeletMode to true");
                }
                else if (hit.collider.tag == "Domino" && _isDelete)
                {
                    _isGazeForDelet = true;
                    _canChangeDeletMode = false;
                    _selectDomino = hit.collider.transform;
                    if (!_matAssigned)
                    {
                        _tempMat = _selectDomino.GetComponent<Renderer>().material;
                        _matAssigned = true;
                        _selectDomino.GetComponent<Renderer>().material = _hoverMat;
                    }
                    else
                    {
                        if(_oldDominoTrans != hit.transform && _oldDominoTrans != null)
                        {
                            print("New Domino");
                            _matAssigned = false;
                            _oldDominoTrans.GetComponent<Renderer>().material = _tempMat;
                        }
                    }
                    _oldDominoTrans = hit.transform;

                }
                else if (hit.collider.tag == "Domino" && !_isPlacementMode && _tutsManager._Tuts_PlayForce)
                {
                    _isForceActive = true;
                    _selectDomino = hit.collider.transform;
                }
                else
                {
                    _timeCounter = 0;
                    _matAssigned = false;
                    _rotateImage.fillAmount = 0;
                    _canChangeDeletMode = false;
                    _isGazeForDelet = false;
                    _isForceActive = false;
                    if (_isDelete)
                    {
                        if (_selectDomino != null)
                        {
                            if (_tempMat != null && _selectDomino.GetComponent<Renderer>().material != null)
                            {
                                _selectDomino.GetComponent<Renderer>().material = _tempMat;
                            }
                           
                        }
                    }
                   
                }
            }
            else
            {
                _timeCounter = 0;
                _rotateImage.fillAmount = 0;
                _canChangeDeletMode = false;
                _isGazeForDelet = false;
                _isForceActive = false;
                if (_isDelete)
                {
                    if (_selectDomino != null)
                    {
                        if (_tempMat != null && _selectDomino.GetComponent<Renderer>().material != null)
                        {
                            _selectDomino.GetComponent<Renderer>().material = _tempMat;
                        }
                        
                        _matAssigned = false;
                    }
                   
                }

            }
        }
    }

    /// <summary>
    /// Pushes the aimed domino along the offset from _hitPointRef to its first child, with the
    /// offset's y replaced by the height of the last hit, scaled by 30. For example, an offset of
    /// (0.5, 0, 0) with a hit at y 0.2 gives (0.5, 0.2, 0) and a force of (15, 6, 0), applied with
    /// AddForce's default mode.
    /// </summary>
    void StartDominoForce()
    {
        _isForceActive = false;
        Vector3 _forceDir = _hitPointRef.GetChild(0).position - _hitPointRef.position;
        _forceDir.y = hit.point.y;
        _selectDomino.GetComponent<Rigidbody>().AddForce(_forceDir * 30);
        if (_tutsManager._Tuts_PlayForce)
        {
            _tutsManager.playForceOff();
        }
    }
}

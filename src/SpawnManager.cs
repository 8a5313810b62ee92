/*
 * Places, restores, deletes and undoes dominoes, and acts on gaze-selected menu targets. Each
 * frame Update fades the save notice and then casts a ray between two pointer transforms. The tag
 * of the hit collider sets one mode flag, and the next click event from InputEventManager acts on
 * it: open the clear menu, save, open the main menu, or pick a colour. Hand-placed dominoes go
 * into both _DominoList and _undoList, while dominoes loaded from XML go only into _DominoList, so
 * undo never removes loaded ones. Play mode frees every rigidbody, and building mode freezes them
 * and restores the pose each DominoVo stores.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SpawnManager : MonoBehaviour
{
    RaycastHit hit;
    public Transform _gostObject;
    public Transform _dominoHolder;
    public GameObject _conforMationMenu;
    public GameObject _conforMationMenu2;
    Transform _tempDomino;
    public List<GameObject> _DominoList;

    public Image _rotateColorImage;
    bool _isColorinGaze;

    public GameObject[] _domino;
    public Color[] _color;
    int _objectIndex = 2;
    Transform _tempTrans;

    bool _clearMode;
    bool _saveMode;
    bool _mainMenu;
    bool _colorChange;

    public SerializeHandller _SH;

    public SpriteRenderer _actionText;
    public SpriteRenderer _actionText2;
    public Color _fadein;
    public Color _fadeOut;
    public GameObject _conformationSavePopUp;
    public GameObject _conformationSavePopUp2;

    public Transform _particles;
    public GameObject _conforMationPopUpMM;
    public GameObject _conforMationPopUpMM2;
    float _timeForFade;
    float _animNotedTime;
    bool _animStart;

    public List<GameObject> _undoList;
    public TutsManager _tutsManager;
    public SpriteRenderer[] _colorSpriteArr;
    public TriggerDetectionScript _triggerDetectionScript;
    public Transform _pointer_2;
    public Transform _pointer_1;

    public Fading _fadeTexure;

    public AudioManager _audioManager;
    void Start()
    {
        _objectIndex = 0;
        // The ghost's colour previews the next spawn, because _color and _domino are indexed by
        // the same _objectIndex.
        _gostObject.gameObject.GetComponent<Renderer>().material.color = _color[_objectIndex];
        _rotateColorImage.fillAmount = 0f;
        if (!GD._isTutorialMode)
        {
            // Only a continued game loads the saved XML, and it sets the fade speed to 1 first.
            // New games and the tutorial fade out at the existing speed.
            if (!GD._IsNewGame)
            {
                _SH.LoadXml();
                _fadeTexure._fadeSpeed = 1f;
                _fadeTexure._fadOut();
            }
            else
                _fadeTexure._fadOut();
        }
        else
            _fadeTexure._fadOut();
        
    }
    void OnEnable()
    {
        InputEventManager.Custom_clickEvent += Custom_clickEvent_EH_;
    }
    void OnDisable()
    {
        InputEventManager.Custom_clickEvent -= Custom_clickEvent_EH_;
    }

    /// <summary>
    /// At most one flag is set at a time, because Update clears all four before setting one. The
    /// click therefore performs a single action.
    /// </summary>
    void Custom_clickEvent_EH_()
    {
        if (_clearMode)
        {
            MenuOpen();
        }
        else if (_saveMode)
        {
         
                    Save();
        }
        else if (_mainMenu)
        {
            MainMenu();
        }
        else if (_colorChange)
        {
            spawnObjectSeter(_tempTrans);
        }
    }

    void Update()
    {

        if (_animStart)
        {
            // _animNotedTime is set at save time, so the absolute value is the number of seconds
            // since the save.
            _timeForFade = _animNotedTime - Time.realtimeSinceStartup;
            // After the text has stayed fully visible for 2 s, each frame lerps alpha toward 0 by
            // 1.5*deltaTime. At 60 fps that keeps about 97.5% of the alpha per frame, and the fade
            // ends once the second text drops below 0.01.
            if (Mathf.Abs(_timeForFade) > 2f)
            {
                _actionText.color = new Color(_actionText.color.r, _actionText.color.g, _actionText.color.b, Mathf.Lerp(_actionText.color.a, 0f, 1.5f * Time.deltaTime));
                _actionText2.color = new Color(_actionText2.color.r, _actionText2.color.g, _actionText2.color.b, Mathf.Lerp(_actionText2.color.a, 0f, 1.5f * Time.deltaTime));
            }

            if (_actionText2.color.a < 0.01f)
                _animStart = false;
        }

            // While a menu is open, the ray is skipped, so the mode flags keep their last values.
            if (GD._isMenuActive)
            return;

        // The ray goes from pointer 1 toward pointer 2. Every hit clears the modes first, so only
        // the flag of the target now in gaze is set.
        if (Physics.Raycast(_pointer_1.position, _pointer_2.position - _pointer_1.position, out hit))
        {
            _saveMode = false;
            _mainMenu = false;
            _clearMode = false;
            _colorChange = false;
            // A Color hit also remembers the swatch's transform, so the click can read its index.
            if (hit.collider.tag == "Color" && !_isColorinGaze)
            {
                _colorChange = true;
                _tempTrans = hit.transform;
            }
            else if (hit.collider.tag == "Clear")
            {
                _clearMode = true;

            }
            else if (hit.collider.tag == "Save")
            {
                _saveMode = true;
            }
            else if (hit.collider.tag == "MainMenu")
            {
                _mainMenu = true;
            }

        }
        else
        {
            // When the ray hits nothing, the fill image resets and every mode is cleared, so a
            // click does nothing.
            _rotateColorImage.fillAmount = 0f;
            _clearMode = false;
            _saveMode = false;
            _mainMenu = false;
            _colorChange = false;
        }
    }

    /// <summary>
    /// Reads the chosen index from the swatch's ColorBlockVo. It then blacks out every swatch
    /// sprite and whitens the chosen one, so only the selection appears highlighted. Finally the
    /// ghost is recoloured to match.
    /// </summary>
    void spawnObjectSeter(Transform t)
    {
        _objectIndex = t.GetComponent<ColorBlockVo>()._index;
        spriteColorIntialize();
        t.GetComponent<ColorBlockVo>()._sprrite.color = Color.white;
        _isColorinGaze = false;
        _rotateColorImage.fillAmount = 0f;
        _gostObject.gameObject.GetComponent<Renderer>().material.color = _color[_objectIndex];
    }

    void spriteColorIntialize()
    {
        for (int i = 0; i < _colorSpriteArr.Length; i++)
        {
            _colorSpriteArr[i].color = Color.black;

        }        
    }

    /// <summary>
    /// Nothing spawns while the ghost is flagged as colliding. Otherwise it instantiates the prefab
    /// for the current index and advances the index cyclically through 0 to 4. This assumes _domino
    /// and _color each have at least five entries.
    /// </summary>
    public void DominSpawnFun()
    {
        if (GD._isGostCollide)
            return;

        _tempDomino = Instantiate(_domino[_objectIndex]).transform;

      
        // The wrap works through pre-increment. At index 4 the value is set to -1, and `+= 1`
        // below yields 0. From index 2, prefab 2 spawns and the ghost turns colour 3.
        if (_objectIndex == 4)
        {
            _objectIndex = -1;
        }
        _gostObject.gameObject.GetComponent<Renderer>().material.color = _color[_objectIndex += 1];

        _tempDomino.position = _gostObject.position;
        _tempDomino.eulerAngles = _gostObject.eulerAngles;
        _tempDomino.SetParent(_dominoHolder);
        _DominoList.Add(_tempDomino.gameObject);
        // DominoplaceSetter runs only after the position and rotation have been copied from the
        // ghost. ReadyForBuildingMode later restores each domino from DominoVo's _position and
        // _rotation.
        _tempDomino.GetComponent<DominoVo>().DominoplaceSetter();
        _undoList.Add(_tempDomino.gameObject);
        DominoPlaceSound();

        // _isChange marks unsaved edits. MainMenu reads it to decide whether to offer the save
        // prompt, and Save clears it.
        GD._isChange = true;
        if (GD._isTutorialMode)
        {
            _tutsManager.PlacedDomino();

        }

    }

    public void DominoPlaceSound()
    {
        _audioManager.PlayDominoSound();
    }

        /// <summary>
        /// Play mode makes every listed domino a dynamic rigidbody under gravity, so physics can
        /// knock them over.
        /// </summary>
        public void ReadyForPlayMode()
    {
        foreach (GameObject Domino in _DominoList)
        {
            Domino.GetComponent<Rigidbody>().isKinematic = false;
            Domino.GetComponent<Rigidbody>().useGravity = true;
        }
    }

    /// <summary>
    /// Building mode makes each domino kinematic again and snaps it back to the pose stored in its
    /// DominoVo. This undoes whatever physics moved during play.
    /// </summary>
    public void ReadyForBuildingMode()
    {
        foreach (GameObject Domino in _DominoList)
        {
            Domino.GetComponent<Rigidbody>().isKinematic = true;
            Domino.GetComponent<Rigidbody>().useGravity = false;
            Domino.transform.position = Domino.GetComponent<DominoVo>()._position;
            Domino.transform.rotation = Quaternion.Euler(Domino.GetComponent<DominoVo>()._rotation);
        }

    }

    void MenuOpen()
    {
        GD._isMenuActive = true;
        _conforMationMenu.SetActive(true);
        _conforMationMenu2.SetActive(true);
    }


    /// <summary>
    /// Runs after the clear confirmation. It hides both confirmation objects, destroys every domino
    /// in both lists, and empties the lists. The clear then counts as an unsaved change.
    /// </summary>
    public void clearFun()
    {
        _conforMationMenu.SetActive(false);
        _conforMationMenu2.SetActive(false);
        foreach (GameObject Domino in _DominoList)
        {
            Destroy(Domino);
        }
        _DominoList.Clear();
        foreach (GameObject t in _undoList)
        {
            Destroy(t);
        }
        _undoList.Clear();
        GD._isChange = true;
        // If the ghost was flagged as colliding, the trigger detector's count is zeroed and its
        // exit handling is run.
        if (GD._isGostCollide)
        {
            _triggerDetectionScript._triggerCount = 0;
            _triggerDetectionScript.exitTriggerManagement();
        }
    }


    /// <summary>
    /// Plays the particle effect at the domino's position and removes the domino from both lists
    /// before destroying it. The tutorial is notified only while its delete step is active.
    /// </summary>
    public void DeleteDomino(Transform t)
    {
        _particles.position = t.position;
        _particles.GetComponent<ParticleSystem>().Play();
        _DominoList.Remove(t.gameObject);
        if (_undoList.Contains(t.gameObject))
            _undoList.Remove(t.gameObject);
        Destroy(t.gameObject);

        GD._isChange = true;
        if (GD._isTutorialMode)
        {
            if (_tutsManager._Tuts_DeleteDomino)
            {
                _tutsManager.deleteDomino();
            }
        }

    }

    /// <summary>
    /// Recreates a saved domino from its prefab index, position and Euler rotation. Unlike a hand
    /// placement, it is not added to the undo list, plays no sound and does not mark the game as
    /// changed.
    /// </summary>
    public void spawnFomXml(int _type, Vector3 _Pos, Vector3 _rotation)
    {
        _tempDomino = Instantiate(_domino[_type]).transform;
        _tempDomino.position = _Pos;
        _tempDomino.rotation = Quaternion.Euler(_rotation);
        _tempDomino.SetParent(_dominoHolder);
        _DominoList.Add(_tempDomino.gameObject);
        _tempDomino.GetComponent<DominoVo>().DominoplaceSetter();
    }

    /// <summary>
    /// Writes the XML and then restarts the notice fade. Both texts are set to full alpha, and the
    /// fade start time is taken from realtimeSinceStartup, which Update compares against.
    /// </summary>
    void Save()
    {
        
        _SH.SaveXML();
        _timeForFade = 0f;
        _animNotedTime = Time.realtimeSinceStartup;
        _actionText.color = new Color(_actionText.color.r, _actionText.color.g, _actionText.color.b, 1f);
        _actionText2.color = new Color(_actionText2.color.r, _actionText2.color.g, _actionText2.color.b, 1f);

        GD._isChange = false;
        _animStart = true;
        // The tutorial advances only when its save step is active.
        if (_tutsManager._Tuts_Save)
        {
            _tutsManager.saveOff();
        }
    }

    void MainMenu()
    {
        // Setting _isMenuActive stops the raycast in Update while the popup is shown. Unsaved
        // changes open the save prompt; otherwise the plain main-menu confirmation opens.
        GD._isMenuActive = true;
        if (GD._isChange)
        {
            _conformationSavePopUp.SetActive(true);
            _conformationSavePopUp2.SetActive(true);
        }

        else
        {
            _conforMationPopUpMM.SetActive(true);
            _conforMationPopUpMM2.SetActive(true);
        }
    }

    /// <summary>
    /// Removes and destroys the most recent hand-placed domino. With an empty undo list nothing is
    /// removed, but the trigger reset below still runs if the ghost is colliding.
    /// </summary>
    public void Undo()
    {
        GameObject t;
        if (_undoList.Count != 0)
        {
            t = _undoList[_undoList.Count - 1];
            _undoList.Remove(t);
            _DominoList.Remove(t);
            Destroy(t);
        }
        if (GD._isGostCollide)
        {
            _triggerDetectionScript._triggerCount = 0;
            _triggerDetectionScript.exitTriggerManagement();
        }

    }
}

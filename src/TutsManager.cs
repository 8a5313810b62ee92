/*
 * Runs the tutorial as a sequence of steps keyed by GD._tutStepCount. Update compares the count
 * with the value seen on the previous frame and runs a step's setup once whenever it changes.
 * Other steps are entered through public callbacks, some of which SpawnManager calls after
 * placing, deleting or saving. Each step sets its instruction text and arrows, enables colliders
 * only on the buttons it needs, and greys the rest. The _Tuts_* flags show other code which step
 * is active. Finishing records completion in PlayerPrefs, leaves tutorial mode, fades, and loads
 * scene 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class TutsManager : MonoBehaviour
{
    public UnityEngine.UI.Text _actionText;
    public bool _Tuts_placement;
    public bool _Tuts_RotateDomino;
    public bool _Tuts_EditDomino;
    public bool _Tuts_DeleteDomino;
    public bool _Tuts_TiltControls;
    public bool _Tuts_MoveControls;
    public bool _Tuts_Play;
    public bool _Tuts_Cunstruct;
    public bool _Tuts_PlayForce;
    public bool _Tuts_Save;
    public GameObject[] _dominoHolder;
    public GameObject[] _buttons;
    public GameObject _deleteButton;
    public GameObject _playButton;
    public SpawnManager _spawnManager;
    public GameObject _firstDot;
    public GameObject _saveButton;
    public GameObject _TutorPopUp;
    public GameObject _modeText;
    public GameObject _gostDomino;
    public GameObject _allDominoHolder;

    public GameObject _gostDominoArrow;
    public GameObject _saveArrowArrow;
    public GameObject _deleteButtonArrow;
    public GameObject _deleteBkockArrow;
    public GameObject _playButtonArrow;
    public GameObject _editArrow;
    public GameObject _playPatternArrow;
    public GameObject _actionTextBackGround;
    public GameObject _playPatern;
    public GameObject _leftrightArrow;
    public GameObject _updownArrow;
    public GameObject _headTilt;
    public GameObject _controllerTap;
    public GameObject _arrowpointer;
    public GameObject _tutSetup;
    public GameObject _nextButton;
    public int _oldcount;
    public GameObject _skipTut;
    public GameObject _customGaze;
    public GameObject _UI2;
    public Color _colorGray;
    public Color _colorWhite;
    public Fading _fadeTexture;
    int placedCount = 1;
    void Start()
    {
        // The step counter is reset on every Start, even outside tutorial mode.
        GD._tutStepCount = 0;
        if(GD._isTutorialMode)
        {
            _customGaze.SetActive(true);
            _skipTut.SetActive(true);
            _UI2.SetActive(false);
            GD._isTutReadyForMovement = false;
            GD._isTutReadyForPlaceAnywhere = false;
            GD._isTutReadyForRotation = false;
            GD._isTutReadyForTilt = false;

            // Every button starts disabled and grey. Later steps re-enable only the ones they use,
            // for example delete, play or save.
            for (int i = 0; i < _buttons.Length; i++)
            {
                _buttons[i].GetComponent<BoxCollider>().enabled = false;
                _buttons[i].transform.GetChild(0).GetComponent<SpriteRenderer>().color = _colorGray;
            }

            _actionText.gameObject.SetActive(true);
            _actionTextBackGround.SetActive(true);
            welcomeUser();
            _playPatern.SetActive(true);
            _nextButton.SetActive(true);

        }

    }




    // Update is called once per frame
    void Update()
    {
        if (GD._isTutorialMode)

        {
            int k = GD._tutStepCount;
            Debug.Log("ABCDEF"+ k);
            // Setup runs only on the frame the count changes. For example, when the count reaches
            // 1, moveYourHand raises it to 2 in that same frame, and _oldcount stores 1. The next
            // frame then sees 2 and runs firstTapFunction.
            if (_oldcount != k)
            {
                if (k == 1)
                {
                    moveYourHand();
                }
                if (k == 2)
                {
                    firstTapFunction();
                }
                // Step 3 also hides the tutorial setup and ends the placement phase, so later
                // placements no longer update the text.
                if(k==3)
                {
                    dominoRelease();
                    _tutSetup.SetActive(false);
                    _Tuts_placement = false;
                }
                if (k == 4)
                {
                    OffDominoRotate();
                }

                if (k == 5)
                {
                    TiltStart();
                }
                if (k == 6)
                {
                    playOn();
                }
                if (k == 7)
                {
                    constructMode();
                }
            }
            _oldcount = k;


        }
    }

    void welcomeUser()
    {
        _actionText.text = "Welcome to Domino VR! Turn you head to look around.\nClick on Next when you're ready.";

    }


    void moveYourHand()
    {
        // Step 1 has no content of its own and simply advances to step 2.
        GD._tutStepCount++;
    }

   


    void firstTapFunction()
    {
        _firstDot.SetActive(true);
        _Tuts_placement = true;
        _controllerTap.SetActive(true);
        _actionText.text = "Take the pointer to the center of the circles\nand Tap the touchpad to place the domino.";

    }


    void OnEnable()
    {
        Tuts_DominoPlacedEvent += Tuts_DominoPlacedEvent_EH;
    }

    void OnDisable()
    {
        Tuts_DominoPlacedEvent -= Tuts_DominoPlacedEvent_EH;
    }

    /// <summary>
    /// Placements count only during the placement step. placedCount starts at 1, so the praise text
    /// is set on the first two placements, at counts 2 and 3, and further placements leave the text
    /// unchanged.
    /// </summary>
    void Tuts_DominoPlacedEvent_EH()
    {
        if (_Tuts_placement)
        {
            GD._isTutReadyForPlaceAnywhere = true;
            placedCount++;
            if (placedCount <= 3)
            {

                if (placedCount <= 3)
                {
                    _actionText.text = "  Good job! You may place another Domino in the circle,\nor press Next";
                }

            }

        }


    }

    public delegate void EventsOfTuts();
    public static event EventsOfTuts Tuts_DominoPlacedEvent;

    /// <summary>
    /// Called from SpawnManager after each placement in tutorial mode. It raises the event without
    /// a null check, so it relies on this component's OnEnable registration being in place.
    /// </summary>
    public void PlacedDomino()
    {
        Tuts_DominoPlacedEvent();
    }


    /// <summary>
    /// Reached from ExitInDeleteMode. It shows the rotation instructions and the left/right arrow.
    /// </summary>
    void _howToRotateStart()
    {
        _controllerTap.SetActive(false);
        _nextButton.SetActive(true);
        _actionText.text = "Swipe left/right on the trackpad to to rotate the Domino. Swipe\nand hold to continue rotation. Click on Next to proceed.";
        _Tuts_RotateDomino = true;
        _leftrightArrow.SetActive(true);
    }


    /// <summary>
    /// Step 4 switches off gravity on every placed domino before starting the movement
    /// instructions.
    /// </summary>
    public void OffDominoRotate()
    {
        _Tuts_EditDomino = true;

        _gostDominoArrow.SetActive(false);
        _updownArrow.SetActive(true);
        _leftrightArrow.SetActive(false);

        for (int i = 0; i < _spawnManager._DominoList.Count; i++)
        {
            _spawnManager._DominoList[i].GetComponent<Rigidbody>().useGravity = false;
        }
        startMove();
    }

    public void dominoIngaze()
    {
        _editArrow.SetActive(false);
        _actionText.text = "Tilt the Head left/right \nto rotate the view.";
        _nextButton.SetActive(true);
    }

    void TiltStart()
    {
        _updownArrow.SetActive(false);
        _Tuts_TiltControls = true;
        _headTilt.SetActive(true);
        _actionText.text = "Tilt the Head left/right \nto rotate the view. Click on Next to proceed.";
        _gostDominoArrow.SetActive(true);

    }

    public void TiltOff()
    {
        _Tuts_TiltControls = false;
        _Tuts_MoveControls = true;
     

    }

    void startMove()
    {
        _actionText.text = "Swipe up and down to move. Swipe and hold to continue\nmoving in same direction. Click on Next to proceed.";
        _Tuts_MoveControls = true;
        _updownArrow.SetActive(true);
    }

    public void MOveOff()
    {
        _Tuts_MoveControls = false;
    }


    /// <summary>
    /// Step 3 hides the fourth domino holder, so _dominoHolder needs at least four entries. It then
    /// makes the delete button the only newly clickable button.
    /// </summary>
    public void dominoRelease()
    {
        _Tuts_EditDomino = false;
        _dominoHolder[3].SetActive(false);
        _nextButton.SetActive(false);
        _actionText.text = "Sometimes you need to delete Dominos.\nClick on Delete to enter Delete Mode.";
        _Tuts_DeleteDomino = true;
        _deleteButton.GetComponent<BoxCollider>().enabled = true;
        _deleteButton.transform.GetChild(0).GetComponent<SpriteRenderer>().color = _colorWhite;
        _deleteButtonArrow.SetActive(true);

    }

    /// <summary>
    /// Disabling the delete button's collider here keeps the user in delete mode. The user cannot
    /// exit until deleteDomino re-enables the button after a deletion.
    /// </summary>
    public void enterInDeleteMode()
    {
        _deleteButtonArrow.SetActive(false);
        _actionText.text = "Now point to any Domino in middle circle\nand Tap to delete it.";

        _deleteButton.GetComponent<BoxCollider>().enabled = false;
        _deleteButton.transform.GetChild(0).GetComponent<SpriteRenderer>().color = _colorWhite;
        _deleteButtonArrow.SetActive(false);
        _deleteBkockArrow.SetActive(true);

    }

    /// <summary>
    /// Called by SpawnManager after a deletion during the delete step. Re-enabling the button lets
    /// the user leave delete mode.
    /// </summary>
    public void deleteDomino()
    {
        _actionText.text = "Try deleting a few Domino from the circle.\nTo go back click on the same button.";
        _deleteButton.GetComponent<BoxCollider>().enabled = true;
        _deleteBkockArrow.SetActive(false);
        _deleteButtonArrow.SetActive(true);

    }
    /// <summary>
    /// Restores gravity and colliders on every placed domino, greys the delete button again, and
    /// moves on to the rotation instructions.
    /// </summary>
    public void ExitInDeleteMode()
    {
        _Tuts_DeleteDomino = false;

        for (int i = 0; i < _spawnManager._DominoList.Count; i++)
        {
            _spawnManager._DominoList[i].GetComponent<Rigidbody>().useGravity = true;
            _spawnManager._DominoList[i].GetComponent<BoxCollider>().enabled = true;
        }

        _deleteButton.GetComponent<BoxCollider>().enabled = false;
        _deleteButton.transform.GetChild(0).GetComponent<SpriteRenderer>().color = _colorGray;
        _deleteButtonArrow.SetActive(false);
        _deleteBkockArrow.SetActive(false);

        _howToRotateStart();
    }


    /// <summary>
    /// Step 6 enables the play button and hides the head-tilt hint.
    /// </summary>
    void playOn()
    {
        _nextButton.SetActive(false);
        _playButtonArrow.SetActive(true);
        _headTilt.SetActive(false);
        _actionText.text = "Okay! Assuming you are done placing the Domino,\nclick on Play to see some magic.";
        _Tuts_Play = true;
        _playButton.GetComponent<BoxCollider>().enabled = true;
        _playButton.transform.GetChild(0).GetComponent<SpriteRenderer>().color = _colorWhite;

    }

    public void playOff()
    {
        _headTilt.SetActive(false);
        _Tuts_Play = false;
        _playButton.GetComponent<BoxCollider>().enabled = false;
        _playButton.transform.GetChild(0).GetComponent<SpriteRenderer>().color = _colorGray;
        _playButtonArrow.SetActive(false);
        playForce();
    }
    /// <summary>
    /// Makes the pattern's children physical by enabling their colliders and gravity. It disables
    /// gravity and colliders on the user's own dominoes, so only the pattern reacts to pushes. Each
    /// child must carry a BoxCollider and a Rigidbody.
    /// </summary>
    void playForce()
    {
        for (int i = 0; i < _playPatern.transform.childCount; i++)
        {
            _playPatern.transform.GetChild(i).GetComponent<BoxCollider>().enabled=true;
            _playPatern.transform.GetChild(i).GetComponent<Rigidbody>().useGravity = true;
        }

        for (int i = 0; i < _spawnManager._DominoList.Count; i++)
        {
            _spawnManager._DominoList[i].GetComponent<Rigidbody>().useGravity = false;
            _spawnManager._DominoList[i].GetComponent<BoxCollider>().enabled = false;
        }
        _actionText.text = "Move the pointer to the Domino you would like to push.\nClick to push the Domino.";
        _playPatternArrow.SetActive(true);
       

        _Tuts_PlayForce = true;
        Invoke("enableforPlayForce",1f);
    }

    void enableforPlayForce()
    {
    }

    public void playForceOff()
    {
        _playPatternArrow.SetActive(false);
        _nextButton.SetActive(true);
        _actionText.text = "Now try the other circles!\nClick on next when you are done.";


    }

    /// <summary>
    /// Step 7 re-enables the same play button, which now serves as the way back to Build mode.
    /// </summary>
    void constructMode()
    {
        _playButtonArrow.SetActive(true);
        _actionText.text = "Fascinating, isn't it?\nClick on Build to return to Build Mode";
        _playButton.GetComponent<BoxCollider>().enabled = true;
        _playButton.transform.GetChild(0).GetComponent<SpriteRenderer>().color = _colorWhite;
        _Tuts_Cunstruct = true;
    }

    /// <summary>
    /// Greys the play button, hides the pattern and ends the tutorial.
    /// </summary>
    public void constructModeOff()
    {
        _Tuts_Cunstruct = false;
        _playButton.GetComponent<BoxCollider>().enabled = false;
        _playButton.transform.GetChild(0).GetComponent<SpriteRenderer>().color = _colorGray;
        _playButtonArrow.SetActive(false);
        _playPatern.SetActive(false);
        FinishTutorial();
    }

    void saveOn()
    {
        _saveArrowArrow.SetActive(true);
        _Tuts_Save = true;
        _actionText.text = "Tap on save button to\nsave your progress.";
        _saveButton.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Called by SpawnManager.Save while the save step is active. After 3 s, onSLideShow hides the
    /// tutorial text, the ghost and the dominoes, and shows the popup.
    /// </summary>
    public void saveOff()
    {
        _Tuts_Save = false;
        _actionText.text = "You can resume the saved game\nfrom main menu next time.";
        _saveButton.GetComponent<BoxCollider>().enabled = false;
        _saveArrowArrow.SetActive(false);
        Invoke("onSLideShow",3f);
    }
    void onSLideShow()
    {
        _actionText.gameObject.SetActive(false);
        _actionTextBackGround.SetActive(false);
        _TutorPopUp.SetActive(true);
        _modeText.SetActive(false);
        _gostDomino.SetActive(false);
        _allDominoHolder.SetActive(false);
    }

    void FinishTutorial()
    {
        _tutSetup.SetActive(false);
        _customGaze.SetActive(false);
        _playButtonArrow.SetActive(false);
        _actionText.text = "The Tutorial is over.";
        // The coroutine is started by its name as a string, so renaming ContineuGame means
        // updating this string too.
        StartCoroutine("ContineuGame");

    }

    /// <summary>
    /// Stores TutorActive = 1 in PlayerPrefs and leaves tutorial mode before fading in at speed 2.
    /// It then waits 0.4 s and loads scene 0 synchronously.
    /// </summary>
    IEnumerator ContineuGame()
    {
        PlayerPrefs.SetInt("TutorActive",1);
        GD._isTutorialMode = false;
        _fadeTexture._fadeSpeed = 2f;
        _fadeTexture._fadIn();
        yield return new WaitForSeconds(0.4f);
        SceneManager.LoadScene(0);
    }
}

/*
 * Routes clicks on in-world buttons to menu, save, sound, undo and tutorial actions. Each frame
 * Update casts a ray from _pointer_1 toward _pointer_2, and a left click on a collider tagged
 * "UiButton" copies that collider's UiVo enum value into _uiEliments. buyFurgation then switches
 * on that value to pick a handler. Handlers show or hide paired panels together, set or clear
 * GD._isMenuActive, and some load build index 0; the sound choice is kept in PlayerPrefs under
 * "sound", read in Start and written by soundonoff.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UiManager : MonoBehaviour
{
    public GameObject _conforMationPanel;
    public GameObject _conforMationPanel_save;
    public GameObject _conforMationPanel_MM;

    public GameObject _conforMationPanel1;
    public GameObject _conforMationPanel_save1;
    public GameObject _conforMationPanel_MM1;


    public SpawnManager _spawnManager;
    public SerializeHandller _SH;
    public AudioManager _audioManager;

    public GameObject _slide1, _slide2, _tutorialSkipPopUP,_tutorialSkipButton;

    /// <summary>
    /// The ray starts at _pointer_1 and points toward _pointer_2. Physics.Raycast here has no
    /// distance limit, so it reports the first collider anywhere along that line, even past
    /// _pointer_2.
    /// </summary>
    public Transform _pointer_1, _pointer_2;
    public GameObject _exitConfirmation,_exitConfirmation1;

    [SerializeField]
    public Sprite _soundOnSprite, _soundOffSprite;
    [SerializeField]
    public SpriteRenderer _SoundButton,_SoundButton1;
    private bool _soundOn;

    public Transform _mainCamera;
    RaycastHit hit;
    /// <summary>
    /// Unity serializes enum fields by their integer value, so UiVo components on buttons store
    /// positions in this list. Inserting or reordering members changes which handler an existing
    /// button triggers.
    /// </summary>
    public enum UIEliments
    {
        yesbutton, nobuttons, YesBtn_save, NoBtn_save, Cancel_save, SoundOnOff, UndoButton,
        yesButton_MM, NoButton_MM, OkTutor, NextTutor, SkipTutor,YesSkip,NoSkip,
        ExitYes,ExitNo
    }
    public UIEliments _uiEliments;

    void Start()
    {
        Screen.fullScreen = true;

        // GetInt returns 0 when "sound" was never saved, so a first run starts with sound on; 1
        // means muted. Start pauses the listener directly rather than going through AudioManager.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = true;
            _soundOn = false;
            _SoundButton.sprite = _soundOffSprite;
            _SoundButton1.sprite = _soundOffSprite;
        }
        else
        {
            AudioListener.pause = false;
            _soundOn = true;
            _SoundButton.sprite = _soundOnSprite;
            _SoundButton1.sprite = _soundOnSprite;
        }

        if (GD._isTutorialMode)
        {            
            _tutorialSkipButton.SetActive(true);
        }  
    }


    void Update()
    {
        // The mouse press is checked only after the ray hits a "UiButton" collider, so a click
        // while the pointer is off every button does nothing.
        if (Physics.Raycast(_pointer_1.position, _pointer_2.position - _pointer_1.position, out hit))
        {
            if (hit.collider.tag == "UiButton")
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // The enum is stored in the field before dispatch, so buyFurgation acts on the
                    // button clicked this frame.
                    _uiEliments = hit.collider.GetComponent<UiVo>()._uiEliments;
                    Debug.Log("Calling BUYzz...");
                    buyFurgation();
                }
            }
        }
    }

    void displayExitConfirmation()
    {
        _exitConfirmation.SetActive(true);
        _exitConfirmation1.SetActive(true);
    }
    void dontExit()
    {
        _exitConfirmation.SetActive(false);
        _exitConfirmation1.SetActive(false);
    }
    void buyFurgation()
    {
        switch (_uiEliments)
        {
            case UIEliments.yesbutton:
                YesButtonFun();
                break;
            case UIEliments.nobuttons:
                NoButtonFun();
                break;
            case UIEliments.YesBtn_save:
                Debug.Log("Step1");
                YesBtn_save();
                break;
            case UIEliments.NoBtn_save:
                NoBtn_save();
                break;
            case UIEliments.Cancel_save:
                Cancel_save();
                break;

            case UIEliments.SoundOnOff:
                sound();
                break;

            case UIEliments.UndoButton:
                UndoButton();
                break;

            case UIEliments.yesButton_MM:
                Yesbuttom_MM();
                break;
            case UIEliments.NoButton_MM:
                Nobutton_MM();
                break;
            case UIEliments.OkTutor:
                OKTutor();
                break;
            case UIEliments.NextTutor:
                // This case only increments GD._tutStepCount; it does not call NextTutor or swap
                // slides.
                GD._tutStepCount++;
                Debug.Log("hi");
                break;
            case UIEliments.SkipTutor:
                SkipTutor();
                break;
            case UIEliments.YesSkip:
                YesSkip();
                break;
            case UIEliments.NoSkip:
                NoSkip();
                break;
            // Quits the app; the exit panels stay open until it closes.
            case UIEliments.ExitYes:
                Debug.Log("Application.Quit will work in App only.");
                Application.Quit();
                break;
            case UIEliments.ExitNo:
                dontExit();
                break;
        }
    }
    void SoundOnOff()
    {

    }

    void SkipTutor()
    {
        _tutorialSkipPopUP.SetActive(true);
        GD._isMenuActive = true;
    }
    /// <summary>
    /// The flag is cleared before OKTutor reloads scene 0. The popup is not hidden, because the
    /// reload replaces the scene.
    /// </summary>
    void YesSkip()
    {
        GD._isMenuActive = false;
        OKTutor();
    }
    void NoSkip()
    {
        _tutorialSkipPopUP.SetActive(false);
        GD._isMenuActive = false;
    }
    void OKTutor()
    {
        // PlayerPrefs keeps this value across launches, while clearing GD._isTutorialMode affects
        // only the current run.
        PlayerPrefs.SetInt("TutorActive", 1);
        GD._isTutorialMode = false;
        SceneManager.LoadSceneAsync(0);
    }
    void NextTutor()
    {
        _slide1.SetActive(false);
        _slide2.SetActive(true);
    }
    void YesButtonFun()
    {
        _conforMationPanel.SetActive(false);
        // After the panel closes and clearFun runs, clearing GD._isMenuActive lets UndoButton
        // respond again.
        _spawnManager.clearFun();
        GD._isMenuActive = false;
    }

    void NoButtonFun()
    {
        _conforMationPanel.SetActive(false);
        GD._isMenuActive = false;
    }

    void YesBtn_save()
    {
        Debug.Log("Step2");
        GD._isMenuActive = false;
        _SH.SaveXML();
        // Unlike NoBtn_save, loading is delayed by one second through loadscene after _SH.SaveXML
        // returns.
        StartCoroutine(loadscene());
    }

    IEnumerator loadscene()
    {
        yield return new WaitForSeconds(1);

        SceneManager.LoadSceneAsync(0);
    }

    void NoBtn_save()
    {
        GD._isMenuActive = false;
        SceneManager.LoadSceneAsync(0);
    }
    void Cancel_save()
    {
        GD._isMenuActive = false;
        _conforMationPanel_save.SetActive(false);
        _conforMationPanel_save1.SetActive(false);
    }

    public void sound()
    {        
        // The flag flips first so soundonoff applies the new state. For example, going from on
        // (true) to false stores 1 and calls BGSoundOff.
        _soundOn = !_soundOn;
        soundonoff();
    }
    void soundonoff()
    {

        // Saving the choice here means Start restores it on the next load. Both Start and
        // AudioManager's BGSoundOn/BGSoundOff set AudioListener.pause, so this switches all sound.
        if (!_soundOn)
        {
            PlayerPrefs.SetInt("sound", 1);
            _audioManager.BGSoundOff();
            _SoundButton.sprite = _soundOffSprite;
            _SoundButton1.sprite = _soundOffSprite;
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
            _audioManager.BGSoundOn();
            _SoundButton.sprite = _soundOnSprite;
            _SoundButton1.sprite = _soundOnSprite;
        }
    }

    void UndoButton()
    {
        // Undo is ignored while GD._isMenuActive is set, so clicks made while a panel is open
        // cannot undo.
        if (GD._isMenuActive)
            return;

        _spawnManager.Undo();
    }

    void Yesbuttom_MM()
    {
        
        // Unlike Nobutton_MM, this leaves the panels active, because loading scene 0 replaces
        // them.
        GD._isMenuActive = false;
        SceneManager.LoadSceneAsync(0);
    }

    void Nobutton_MM()
    {
        _conforMationPanel_MM.SetActive(false);
        _conforMationPanel_MM1.SetActive(false);
        GD._isMenuActive = false;
    }
}

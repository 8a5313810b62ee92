using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Main menu controller. Buttons are found by a ray from _pointer_1 through _pointer_2, and each
/// button's UiVoMM tells buyFurgation which action to run. Saved free layouts come from the
/// DominoFreeData folder and are shown 8 per slide.
/// </summary>
public class UiManagerForMainMenu : MonoBehaviour 
{
#region Public Variables

	public UIElimentsMM _uiEliments;
	/// <summary>
	/// The _game type button.
	/// </summary>
	public GameObject _gameTypeButton;

	/// <summary>
	/// The _exit confirmation.
	/// </summary>
	public GameObject _exitConfirmation;

	/// <summary>
	/// The _mode type button.
	/// </summary>
	public GameObject _ModeTypeButton;

	/// <summary>
	/// The _guided modes buttons.
	/// </summary>
	public GameObject _guidedModesButtons;

	/// <summary>
	/// The _domino volist.
	/// </summary>
	public DominosVoList _dominoVolist;

	/// <summary>
	/// The _not save pop up.
	/// </summary>
	public GameObject _notSavePopUp;

	/// <summary>
	/// The _ game type text.
	/// </summary>
	public TextMesh _GameTypeText;

	/// <summary>
	/// The _free mode lable.
	/// </summary>
	public GameObject _freeModeLable;
	
	/// <summary>
	/// The _guded mode lable.
	/// </summary>
	public GameObject _gudedModeLable;

	/// <summary>
	/// The _free selection button.
	/// </summary>
	public GameObject _freeSelectionButton;

	/// <summary>
	/// The _slider text.
	/// </summary>
	public TextMesh _sliderText;

	/// <summary>
	/// The _next button.
	/// </summary>
	public GameObject _nextBtn;

	/// <summary>
	/// The _previous button.
	/// </summary>
	public GameObject _PreviousBtn;

	/// <summary>
	/// The _delete button.
	/// </summary>
	public GameObject _deleteButton;

	/// <summary>
	/// The _ select button.
	/// </summary>
	public GameObject _SelectButton;

	/// <summary>
	/// The _ cancle button.
	/// </summary>
	public GameObject _CancleButton;

	/// <summary>
	/// The _hit transform.
	/// </summary>
	public GameObject _hitTransform;

	/// <summary>
	/// The _ui audio manager.
	/// </summary>
	public UIAudioManager _uiAudioManager;

	/// <summary>
	/// The _delete conformation panel.
	/// </summary>
	public GameObject _deleteConformationPanel;

	/// <summary>
	/// The _delete conformation text.
	/// </summary>
	public TextMesh _deleteConformationText;

	/// <summary>
	/// The _not selected panel.
	/// </summary>
	public GameObject _notSelectedPanel;

	/// <summary>
	/// The _ entire panel.
	/// </summary>
	public GameObject _EntirePanel;


	/// <summary>
	/// The _click down.
	/// </summary>
	public Material _clickDown;

	/// <summary>
	/// The _click up.
	/// </summary>
	public Material _clickUP;

	/// <summary>
	/// The selected list.
	/// </summary>
	public List<int> SelectList = new List<int>();

	/// <summary>
	/// The file namme list.
	/// </summary>
	public List<string> fileNammeList = new List<string>();

	/// <summary>
	/// The _main camera.
	/// </summary>
	public Transform _mainCamera;

	/// <summary>
	/// The _pointer_1.
	/// </summary>
	public Transform _pointer_1;

	/// <summary>
	/// The _pointer_2.
	/// </summary>
	public Transform _pointer_2;

	/// <summary>
	/// The fading screen.
	/// </summary>
	public Fading _fadtexure;
#endregion

#region Public Enum
	/// <summary>
	/// Enum UIElimentsMM.
	/// Defines the UI eliments of main menu
	/// </summary>
	public enum UIElimentsMM
	{
		/// <summary>
		/// Unity stores enum fields by their integer value, so inserting or reordering members
		/// changes the meaning of values already set on objects. Add new members at the end.
		/// </summary>
		FreeMode,
		GuidedMode,
		NewGame,
		SaveGame,
		Back,
		patternBtn,
		Ok,
		GudedMenuBack,
		Next,
		Previous,
		BackFromFreeModeSelection,
		FreeModeSelectButton,
		SelectButton,
		CancleSlectMode,
		DeleteButton,
		YesBtn,	
		NoBtn,
		DeleteOK,
		SoundButton,
		MusicButton,
		Tutorial,
		ExitYes,
		ExitNo
	}

#endregion

#region Private Variables
	/// <summary>
	/// The mode.
	/// </summary>
	private int mode;

	/// <summary>
	/// The _roundValue.
	/// </summary>
	private int _roundValue;

	/// <summary>
	/// The file count.
	/// </summary>
	private int fileCount;

	/// <summary>
	/// The total slide.
	/// </summary>
	private int _totalSlide = 0;

	/// <summary>
	/// The current slide.
	/// </summary>
	private int _curruntSlide = 1;

	/// <summary>
	/// The temperatory int.
	/// </summary>
	private int _tempInt;

	/// <summary>
	/// The _can select mode.
	/// </summary>
	private bool _CanSelectMode = false;

	/// <summary>
	/// The _is sound play.
	/// </summary>
	private bool _isSoundPlay = false;

	/// <summary>
	/// The _is music play.
	/// </summary>
	private bool _isMusicPlay = false;

	/// <summary>
	/// The _is menu interactable.
	/// </summary>
	private bool _isMenuInteractable = false;

	/// <summary>
	/// The hit.
	/// </summary>
	RaycastHit hit;

	/// <summary>
	/// Show the sound play check mark.
	/// </summary>
	[SerializeField]GameObject _soundCheckMark;

	/// <summary>
	/// The _music checkMarck.
	/// Show the music play check mark.
	/// </summary>
	[SerializeField]GameObject _musicCheckMarck;

	/// <summary>
	/// The info.
	/// </summary>
	FileInfo[] info;
#endregion

#region Private Methods
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
        // For both Sound and Music a stored 0 means on. GetInt returns 0 for a missing key, so
        // both start on at the first run.
        UnityEngine.Screen.fullScreen = true;
		//************Checking the  sound and music settings************//
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			_soundCheckMark.SetActive(true);
			_isSoundPlay = true;
		}
		else
		{
			_soundCheckMark.SetActive(false);
			_isSoundPlay = false;
		}

		if(PlayerPrefs.GetInt("Music") == 0)
		{
			_musicCheckMarck.SetActive(true);
			_isMusicPlay = true;
		}
		else
		{
			_musicCheckMarck.SetActive(false);
			_isMusicPlay = false;
		}
		//*****************************************************//

		//*************For tutorial************//
		if (PlayerPrefs.GetInt("TutorActive") == 1)
		{
			// Tutor 1, 2 and 3 reopen the free game type panel, the guided pattern panel or the
			// mode panel. Any other value leaves the default menu.
			switch (PlayerPrefs.GetInt("Tutor"))
			{
				case 1:
					_ModeTypeButton.SetActive(false);
					_gameTypeButton.SetActive(true);
					_freeModeLable.SetActive(true);
					GD._freeMode = true;
					fileCount = Directory.GetFiles(Application.persistentDataPath + "/DominoFreeData").Length;
					ButttonAndIndexSeter(fileCount);
					break;
				case 2:
					_ModeTypeButton.SetActive(false);
					_guidedModesButtons.SetActive(true);
					GD._freeMode = false;
					break;
				case 3:
					_ModeTypeButton.SetActive(true);
					break;
				default:break;
			}
		}
		
		//saving Tutorial Check status
		PlayerPrefs.SetInt("Tutor", 0);
		// Both keys are cleared on every menu start, so a stored tutorial return point is used
		// once only.
		PlayerPrefs.SetInt("TutorActive", 0);

		//************************************//

		_fadtexure._fadOut();
		// MenuInteractble is called by name, so renaming the method silently breaks this Invoke.
		Invoke("MenuInteractble",1.0f);

	}

	/// <summary>
	/// finction to iniasialice to set the menu is interacteble
	/// </summary>
	void MenuInteractble()
	{
		_isMenuInteractable = true;
	}


	/// <summary>
	/// Update this instance.
	/// for the vrms raycast to get the button.
	/// </summary>
	void Update()
	{
		// Only the first collider on the ray counts, so anything in front of a button blocks it.
		if(Physics.Raycast(_pointer_1.position, _pointer_2.position - _pointer_1.position, out hit))
		{
			// Press and release are read separately. The action fires on release, for whatever
			// button the ray is on then, not the one recorded on press, and only once the menu is
			// interactable, a second after it starts.
			if(hit.collider.tag == "UiButton")
			{
				if(Input.GetMouseButtonDown(0))
				{
					_hitTransform = hit.collider.gameObject;
					
				}
				
				if(Input.GetMouseButtonUp(0) && _isMenuInteractable)
				{
					// Every collider tagged UiButton needs a UiVoMM, otherwise GetComponent
					// returns null and this line throws.
					_uiEliments = hit.collider.GetComponent<UiVoMM>()._uiElimentsMM;
					buyFurgation(hit.collider.transform);
				}
			}
		}
	}
#endregion

#region Main Methods

	/// <summary>
	/// Displays the exit confirmation pop up
	/// </summary>
	void displayExitConfirmation()
	{
		_EntirePanel.SetActive(false);
		_exitConfirmation.SetActive(true);
	}

	/// <summary>
	/// Donts the exit.
	/// Donts the exit confirmation pop up 
	/// </summary>
	void dontExit()
	{
		_EntirePanel.SetActive(true);
		_exitConfirmation.SetActive(false);
	}

	/// <summary>
	/// Buy the furgation.
	/// Menu Button action switch
	/// </summary>
	void buyFurgation(Transform t)
	{
		// Dispatches on the element that Update set just before the call.
		switch (_uiEliments)
		{

		case UIElimentsMM.FreeMode:
			FreeMode();
			break;
		case UIElimentsMM.GuidedMode:
			GuidedMode();
			break;
			
		case UIElimentsMM.NewGame:
			NewGame();
			break;

		case UIElimentsMM.SaveGame:
			SaveGame();
			break;

		case UIElimentsMM.Back:
			BackButton();
			break;

		case UIElimentsMM.patternBtn:
			PatternButton(t.GetComponent<UiVoMM>().PatternNom);
			break;
			
		case UIElimentsMM.Ok:
			OkButton();
			break;

		case UIElimentsMM.GudedMenuBack:
			GudedMenuBack();
			break;

		case UIElimentsMM.Next:
			nextBtn();
			break;

		case UIElimentsMM.Previous:
			PreviousBtn();
			break;

		case UIElimentsMM.BackFromFreeModeSelection:
			BackFromFreeSelectionFun();
			break;

		case UIElimentsMM.FreeModeSelectButton:
			freeModeSelectButton(t);
			break;

		case UIElimentsMM.SelectButton:
			selectButton();
			break;

		case UIElimentsMM.DeleteButton:
			DeleteButton();
			break;

		case UIElimentsMM.CancleSlectMode:
			cancleSelectMode();
			break;

		case UIElimentsMM.YesBtn:
			YesBtn();
			break;

		case UIElimentsMM.NoBtn:
			NoBtn();
			break;
		
		case UIElimentsMM.DeleteOK:
			DeleteOK();
			break;

		case UIElimentsMM.MusicButton:
			MusicButton();
			break;
		
		case UIElimentsMM.SoundButton:
			SoundButton();
			break;
		
		case UIElimentsMM.Tutorial:
			Tutorial();
			break;
		
		case UIElimentsMM.ExitYes:
			// Application.Quit is ignored in the editor.
			Debug.Log("Application.Quit will work only in App.");

			//********For the Exit Application. Will work only in App
			Application.Quit();
			break;
		
		case UIElimentsMM.ExitNo:
			dontExit();
			break;

		default:
			break;
		}
	}


	/// <summary>
	/// Tutorials the start
	/// sets the tutorial to free mode start
	/// </summary>
	void Tutorial()
	{
		// Tutor 3 makes a later menu start reopen the mode panel, but only while TutorActive is 1.
		playSound();
		GD._freeMode = true;
		GD._IsNewGame = true;
		
		//Saving the Tutorial check status count
		PlayerPrefs.SetInt("TutorCount", 0);
		
		//Saving the Uiflow to return for next time entry
		PlayerPrefs.SetInt("Tutor",3);
		
		loadGamePlay();
	}

	/// <summary>
	/// Frees the mode.
	/// Initilize the free mode and calling the after that fuctins
	/// </summary>
	void FreeMode()
	{
		playSound();
		GD._freeMode = true;

		_freeModeLable.SetActive(true);
		_gudedModeLable.SetActive(false);
		_ModeTypeButton.SetActive(false);
		_gameTypeButton.SetActive(true);

		//creating the folder if it is not there
		if(!Directory.Exists(Application.persistentDataPath + "/DominoFreeData"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/DominoFreeData");
		}


		//FOr the free mode calling savd file
		fileCount = Directory.GetFiles(Application.persistentDataPath + "/DominoFreeData").Length;


		// fileCount is kept for SaveGame, which uses it to choose between the save list and the
		// not-saved popup.
		ButttonAndIndexSeter(fileCount);
		
	

	}

	/// <summary>
	/// Buttons and index seter.
	/// initilizing the slider for the free mode to the saved pattren
	/// </summary>
	/// <param name="_count">Count.</param>
	void ButttonAndIndexSeter(int _count)
	{
		DirectoryInfo info = new DirectoryInfo(Application.persistentDataPath + "/DominoFreeData");
		FileInfo[] fileInfo = info.GetFiles();

		// Files are ordered by the number in their names, through comparison.
		System.Array.Sort(fileInfo, comparison);

		//the total slid count
		_roundValue = Mathf.FloorToInt(_count/8);
		mode = _count % 8;
		_totalSlide = mode == 0 ? _roundValue : (_roundValue + 1);

		if (_totalSlide == 0) 
		{
			_totalSlide = 1;
		}

		//the ui butoons on off and on
		if(_totalSlide == 1)
		{
			_PreviousBtn.SetActive(false);
			_nextBtn.SetActive(false);
		}
		else
		{
			_nextBtn.SetActive(true);
		}

		//setting the previous button false for the first slide
		_curruntSlide = 1;
		_PreviousBtn.SetActive(false);

		//set the ui corresponding to file count
		for(int i = 0; i < _count;i++)
		{
			// Only the first slide is filled here. Later slides are filled by nextBtn and
			// PreviousBtn.
			if(i < 8)
			{
				_freeSelectionButton.transform.GetChild(i).gameObject.SetActive(true);
				_freeSelectionButton.transform.GetChild(i).GetComponent<UiVoMM>().UpdateUI(i+1,fileInfo[i].FullName);
			}
		}

		//Setting the slider text
		_sliderText.text = _curruntSlide.ToString() + "/" + _totalSlide.ToString();
	}
	/// <summary>
	/// Orders files by the integer between the first '_' and the next '.', so "x_10.xml" sorts
	/// after "x_9.xml", unlike plain string order. Every file in the folder must have this shape,
	/// or the Split indexing or int.Parse throws during Array.Sort.
	/// </summary>
	System.Comparison<FileInfo> comparison = delegate(FileInfo x, FileInfo y) 
	{  
	    string[] x_File =   x.Name.Split('_');
		string[] y_File =   y.Name.Split('_');

		string[] x_FileNomstr = x_File[1].Split('.');
		string[] y_FileNomstr = y_File[1].Split('.');
		
		int x_FileNom = int.Parse(x_FileNomstr[0]);
		int y_FileNom = int.Parse(y_FileNomstr[0]);

		if(x_FileNom > y_FileNom)
		{
			return 1;
		}
		else if(x_FileNom<y_FileNom)
		{
			return -1;
		}
		else
		{
			return 0;
		}
	    
	};

	/// <summary>
	/// Guideds the mode.
	/// Intilizing the girded mode to the menu
	/// </summary>
	void GuidedMode()
	{
		playSound();
		GD._freeMode = false;
		
		_freeModeLable.SetActive(false);
		_gudedModeLable.SetActive(true);

		_ModeTypeButton.SetActive(false);
		_guidedModesButtons.SetActive(true);
		
	}

	/// <summary>
	/// News the game.
	/// sets the Next game in guddid/frre mode
	/// </summary>
	void NewGame()
	{
		playSound();
		GD._IsNewGame = true;
		PlayerPrefs.SetInt("FreeModeSaveCount",PlayerPrefs.GetInt("FreeModeSaveCount")+1);
		loadGamePlay();
	}

	/// <summary>
	/// Saves the game.
	/// </summary>
	void SaveGame()
	{
		playSound();
		GD._IsNewGame = false;
		if(!GD._freeMode)
		{
			
			// The guided file is picked by pattrnNom, which PatternButton stored earlier.
			if(LoadXml())
			{
				loadGamePlay();

				//if saved file is empty 
				//if it is we show not file save pop up
			}
			else
			{
				_gameTypeButton.SetActive(false);
				_notSavePopUp.SetActive(true);
			}
			

		}
		else
		{
			if(!GD._IsNewGame)
			{
				// fileCount comes from the last FreeMode, RefreshslideSetter or Start count, not
				// from a fresh count.
				if(fileCount == 0)
				{
					_gameTypeButton.SetActive(false);
					_notSavePopUp.SetActive(true);
				}
				else
				{
					_gameTypeButton.SetActive(false);
					_freeSelectionButton.SetActive(true);				
				}
			}
			else
			{
				loadGamePlay();
			}
			
		}
	}

	/// <summary>
	/// Backs the button.
	/// back to menu buttons from levels button
	/// </summary>
	void BackButton()
	{
		playSound();
		if(GD._freeMode)
		{
			_gameTypeButton.SetActive(false);
			_ModeTypeButton.SetActive(true);
		}
		else
		{
			_gameTypeButton.SetActive(false);
			_guidedModesButtons.SetActive(true);
		}
	}

	/// <summary>
	/// pattern Button
	/// for initilize the pattren button
	/// </summary>
	/// <param name="i">The index.</param>
	void PatternButton(int i)
	{
		playSound();
		// LoadXml builds the guided file name from this value.
		PlayerPrefs.SetInt("pattrnNom",i);
		_guidedModesButtons.SetActive(false);
		_gameTypeButton.SetActive(true);
	}

	/// <summary>
	/// Occus when pressing ok button.
	/// </summary>
	void OkButton()
	{
		playSound();
		// A free-mode resume is turned into a new game before the scene loads.
		if(GD._freeMode && !GD._IsNewGame)
		{
			GD._IsNewGame = true;
		}
		loadGamePlay();
	}

	/// <summary>
	/// Guded menu back.
	/// goes to mode type button from the guded mode button
	/// </summary>
	void GudedMenuBack()
	{
		playSound();
		_guidedModesButtons.SetActive(false);
		_ModeTypeButton.SetActive(true);
	}

	/// <summary>
	/// nextBtn.
	/// goes to the next slide in menu
	/// </summary>
	void nextBtn()
	{
		playSound();
		

		//the axillary count
		_curruntSlide ++;

		DirectoryInfo info = new DirectoryInfo(Application.persistentDataPath + "/DominoFreeData");
		FileInfo[] fileInfo = info.GetFiles();

		System.Array.Sort(fileInfo, comparison);

		// Slide s shows files 8*(s-1) to 8*(s-1)+7, with labels one higher. For example, with 19
		// files, slide 3 shows files 16 to 18 as 17 to 19 and hides buttons 3 to 7.
		if(_curruntSlide == _totalSlide)
		{
			_nextBtn.SetActive(false);
			for(int i = 0; i < 8; i++)
			{
				//in case of mode is zreo all the level buttons will be activeted
				if(mode == 0)
				{
					_freeSelectionButton.transform.GetChild(i).GetComponent<UiVoMM>().UpdateUI(i+1+(8*(_curruntSlide - 1)),fileInfo[i+(8*(_curruntSlide-1))].FullName);
				}
				//else we mut check whether it is smhaller then mode or not (ex __curruntslide--0; 0+1+8*0)
				else if(i < mode)
				{
					_freeSelectionButton.transform.GetChild(i).GetComponent<UiVoMM>().UpdateUI(i+1+(8*(_curruntSlide - 1)),fileInfo[i+(8*(_curruntSlide-1))].FullName);
				}
				//deactivate unvallable button
				else
				{
					_freeSelectionButton.transform.GetChild(i).gameObject.SetActive(false);
				}

			}
		}
		else
		{
			//update the UI of the buttons in the corresponding slide 
			for(int i = 0; i < 8; i++)
			{
				_freeSelectionButton.transform.GetChild(i).GetComponent<UiVoMM>().UpdateUI(i+1+(8*(_curruntSlide - 1)),fileInfo[i+(8*(_curruntSlide-1))].FullName);
				
			}
			_nextBtn.SetActive(true);
		}

		//seting the select icon if the mode is active 
		if(_CanSelectMode)
		{
			SelectIconIntilize();
			SElectIconSatter();
		}

		//make the previous button on
		_PreviousBtn.SetActive(true);

		//renew SLider text
		_sliderText.text = _curruntSlide.ToString() + "/" + _totalSlide.ToString();
	}



	/// <summary>
	/// Previouses the button.
	/// back to curruntslidw-1 in the slider
	/// </summary>
	void PreviousBtn()
	{
		playSound();
		//activate all the button in or corresponding slide
		_curruntSlide --;

		DirectoryInfo info = new DirectoryInfo(Application.persistentDataPath + "/DominoFreeData");
		FileInfo[] fileInfo = info.GetFiles();

		System.Array.Sort(fileInfo, comparison);

		if(_curruntSlide == 1 )
		{
			_PreviousBtn.SetActive(false);
		}
		else
		{
			_PreviousBtn.SetActive(true);
		}
		// Every slide before the last holds 8 files, so all buttons are shown again here,
		// including any hidden on the last slide.
		for(int i = 0; i < 8; i++)
		{
			_freeSelectionButton.transform.GetChild(i).gameObject.SetActive(true);
			// 8*s-(8-i) equals i+8*(s-1), the same mapping as nextBtn. On slide 2, button 0 shows
			// file 8 with label 9.
			_freeSelectionButton.transform.GetChild(i).GetComponent<UiVoMM>().UpdateUI(((8*_curruntSlide)-(8-(i+1))),fileInfo[((8*_curruntSlide)-(8-i))].FullName);
		}

		//seting the select icon if the mode is active 
		if(_CanSelectMode)
		{
			SelectIconIntilize();
			SElectIconSatter();
		}
		_nextBtn.SetActive(true);
		_sliderText.text = _curruntSlide.ToString() + "/" + _totalSlide.ToString();
	}

	/// <summary>
	/// Selects the icon intilize.
	/// intilize the select icon
	/// will be go off the all if the canselectmode is active
	/// </summary>
	void SelectIconIntilize()
	{
		for(int i =0; i < 8 ;i++)
		{
			// Child 1 of each selection button is its select mark.
			_freeSelectionButton.transform.GetChild(i).GetChild(1).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Selects the icon satter.
	/// it will satter the select on the selected uis
	/// will be go off the all if the canselectmode is active
	/// </summary>
	void SElectIconSatter()
	{
		for (int i =0; i < 8;i++)
		{
			// A button is marked when its PatternIndex is in SelectList, so selections survive
			// paging.
			_tempInt = _freeSelectionButton.transform.GetChild(i).GetComponent<UiVoMM>().PatternIndex;


			for(int j = 0; j < SelectList.Count; j++)
			{
				//if the saved file is same as the ui  
				//the select icon is showed on the UI
				if(SelectList[j] == _tempInt)
				{
					_freeSelectionButton.transform.GetChild(i).GetChild(1).gameObject.SetActive(true);
				}
			}		
		}
	}

	/// <summary>
	/// Loads the guided files.
	/// Load files for the corrisponding guded mode
	/// </summary>
	/// <returns><c>true</c>, if xml was loaded, <c>false</c> otherwise.</returns>
	bool LoadXml ()
	{
		//Defining the serializer
		XmlSerializer serializer = new XmlSerializer(typeof(DominosVoList));
		
		//the guided file directory
		string _guidedFilePath =  Application.persistentDataPath + "/DominoGuidedData";
		
		//if file exsist
		if(Directory.Exists(_guidedFilePath))
		{
			//the guided file path
			string _path =  _guidedFilePath + "/GuidedData_" + PlayerPrefs.GetInt("pattrnNom").ToString()+".xml";
			//Reading the saved file if there is any
			if(File.Exists(_path))
			{
				using(FileStream stream = new FileStream(_path, FileMode.Open))
				{
					// This replaces whatever _dominoVolist held before, even when the method then
					// returns false.
					_dominoVolist = serializer.Deserialize(stream) as DominosVoList;
					
				}

				//an empty saved file counts as no save
				if(_dominoVolist._items.Count == 0)
				{
					return false;
				}
				
				return true;
			}
			else
			{
				return false;
			}	
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Backs the from free selection fun.
	/// For the back from the selected slide to game type button
	/// </summary>
	void BackFromFreeSelectionFun()
	{
		playSound();
		//deactivate all the select icons
		//select list clear and file name list cear
		SelectIconIntilize();
		SelectList.Clear();
		fileNammeList.Clear();

		_freeSelectionButton.SetActive(false);
		_gameTypeButton.SetActive(true);

		_CancleButton.SetActive(false);
		_deleteButton.SetActive(false);
		_SelectButton.SetActive(true);
		_CanSelectMode = false;

	}

	/// <summary>
	/// Frees the mode select button.
	/// Loas the selected game play 
	/// </summary>
	/// <param name="_transform">Transform of te selected ui.</param>
	void freeModeSelectButton(Transform _transform)
	{
		// SelectList and fileNammeList are added to and removed from together. DeleteButton counts
		// SelectList, while YesBtn deletes the paths in fileNammeList.
		playSound();

		//if selection mode is on
		//if off select will be activate
		if(_CanSelectMode)
		{
			//if the select icon is not active
			if(!_transform.GetChild(1).gameObject.activeSelf)
			{
				//add the pattren index in to the select list
				//seter active the select icon
				SelectList.Add(_transform.GetComponent<UiVoMM>().PatternIndex);
                _transform.GetChild(1).gameObject.SetActive(true);

				//for deleting add the file route in to the list
				fileNammeList.Add(_transform.GetComponent<UiVoMM>().FileName);

			}
			//removing operation is done in invers
			else
			{
				//remove the pattren index from the select list
				//deactivate the select icon
				SelectList.Remove(_transform.GetComponent<UiVoMM>().PatternIndex);

				_transform.GetChild(1).gameObject.SetActive(false);
				
				//remove the file route from the list
				fileNammeList.Remove(_transform.GetComponent<UiVoMM>().FileName);
			}
		}
		//if off canSelect mode active
		//cal sthe game play
		else
		{
					// Outside select mode, a tap loads the layout whose file this button shows.
					GD._FreeModeSLoadPath = _transform.GetComponent<UiVoMM>().FileName;
					loadGamePlay();
				
		}

	}

	/// <summary>
	/// Selects the button.
	/// makes the canselect mode on
	/// </summary>
	void selectButton()
	{
		playSound();
		_CanSelectMode = true;
		_SelectButton.SetActive(false);
		_CancleButton.SetActive(true);
		_deleteButton.SetActive(true);
	}

	/// <summary>
	/// cancleSelectMode.
	/// makes the canselect mode off
	/// deactivate select icon
	/// clear select list and file name list
	/// </summary>
	void cancleSelectMode()
	{
		playSound();
		//cheacking the select icon and deactivate all
		//check of the root file and list And clear
		SelectIconIntilize();
		SelectList.Clear();
		fileNammeList.Clear();

		_CanSelectMode = false;
		_CancleButton.SetActive(false);
		_deleteButton.SetActive(false);
		_SelectButton.SetActive(true);
	}

	/// <summary>
	/// Deletes the button.
	/// Delet the selected levels 
	/// </summary>
	void DeleteButton()
	{
		playSound();
		//if didnt select notSelected pop up
		if(SelectList.Count == 0)
		{
			_notSelectedPanel.SetActive(true);
		}
		//if select pattrens
		else
		{
			_deleteConformationPanel.SetActive(true);
			_deleteConformationText.text = "Are you sure you want to delete \n selected " + SelectList.Count.ToString() + " patterns?";
		}

	}

	/// <summary>
	/// For ok delete pop up
	/// </summary>
	void DeleteOK()
	{
		playSound();
		_notSelectedPanel.SetActive(false);
	}

	/// <summary>
	/// Buttons the yes.
	/// Delete The selected pattrens in case of pressing the yes button
	/// </summary>
	void YesBtn()
	{
		playSound();
		//deleting the patten and checking
		_CanSelectMode = false;
		_CancleButton.SetActive(false);
		_deleteButton.SetActive(false);
		_SelectButton.SetActive(true);

		//delet all the file that is in the file name list
		for(int i = 0; i < fileNammeList.Count; i++)
		{
			// File.Delete does nothing for a missing file, so a layout without an image is still
			// deleted.
			string _tempFileName = fileNammeList[i];
			File.Delete(_tempFileName);
			File.Delete(GD.GetImagePath(_tempFileName));
		}
		// The lists are cleared only after the loop, because the loop reads fileNammeList.
		SelectIconIntilize();
		SelectList.Clear();
		fileNammeList.Clear();

		//refresh the slide set
		RefreshslideSetter();

		_deleteConformationPanel.SetActive(false);
	}

	/// <summary>
	/// Buttons the no.
	/// close the delet popp up in no cels
	/// </summary>
	void NoBtn()
	{
		playSound();
		_deleteConformationPanel.SetActive(false);
	}

	/// <summary>
	/// Refreshslides the setter.
	/// after delet the pattern rebulid the full pannel
	/// </summary>
	void RefreshslideSetter()
	{
		//get the file count
		fileCount = Directory.GetFiles(Application.persistentDataPath + "/DominoFreeData").Length;

		//if after deleting all the pattern we go back to new menu
		if(fileCount == 0)
		{
			// With no saves left, the selection panel closes and the not-saved popup opens.
			GD._IsNewGame = true;

			_freeSelectionButton.SetActive(false);

			_notSavePopUp.SetActive(true);
			
		}
		else
		{
			//the total slid count
			_roundValue = Mathf.FloorToInt(fileCount/8);
			mode = fileCount % 8;
			_totalSlide = mode == 0 ? _roundValue : (_roundValue + 1);
			
			if (_totalSlide == 0) 
			{
				_totalSlide = 1;
				_PreviousBtn.SetActive(false);
				_nextBtn.SetActive(false);
			}


			//if curruntSlide is bigger than the total slide
			//we set to the highest slide 
			//we will have only previous botton 
			if(_curruntSlide > _totalSlide)
			{
				// Deleting can drop the slide count below the current slide. For example, 17 files
				// on slide 3, minus 1 deleted, leaves 16 files and 2 slides, so slide 2 is shown.
				_curruntSlide = _totalSlide;

				FremenuButtonPopulate();

				_PreviousBtn.SetActive(true);
				_nextBtn.SetActive(false);
			}
			else
			{

				FremenuButtonPopulate();
				
				//the ui butoons on off and on
				if(_curruntSlide == 1 && _curruntSlide == _totalSlide)
				{
					_PreviousBtn.SetActive(false);
					_nextBtn.SetActive(false);
				}
				else if (_curruntSlide == 1 && _curruntSlide < _totalSlide)
				{
					_PreviousBtn.SetActive(false);
					_nextBtn.SetActive(true);
				}
				else if(_curruntSlide == _totalSlide)
				{
					_PreviousBtn.SetActive(true);
					_nextBtn.SetActive(false);
				}
				else
				{
					_PreviousBtn.SetActive(true);
					_nextBtn.SetActive(true);
				}
			}


			//Setting the slider text
			_sliderText.text = _curruntSlide.ToString() + "/" + _totalSlide.ToString();
		}
	}


	/// <summary>
	/// Frees the menu button populate.
	/// populate free mod ui as in the  uiManager
	/// </summary>
	void FremenuButtonPopulate()
	{
		DirectoryInfo info = new DirectoryInfo(Application.persistentDataPath + "/DominoFreeData");
		FileInfo[] fileInfo = info.GetFiles();
		System.Array.Sort(fileInfo, comparison);


		//if we are in the end slide and mor index is bigger then zero
		if(_curruntSlide == _totalSlide && mode > 0)
		{
			for(int i = 0 ; i < 8; i++)
			{
				if(mode > i)
				{
					_freeSelectionButton.transform.GetChild(i).gameObject.SetActive(true);

					_freeSelectionButton.transform.GetChild(i).GetComponent<UiVoMM>().UpdateUI(i+1+(8*(_curruntSlide - 1)),fileInfo[i+(8*(_curruntSlide-1))].FullName);
				}
				else
				{
					_freeSelectionButton.transform.GetChild(i).gameObject.SetActive(false);
				}
				
				
			}
		}
		else
		{
			//update the UI of the buttosInSlide
			for(int i = 0 ; i < 8; i++)
			{
				//if an button was desabled
				//active that button
				_freeSelectionButton.transform.GetChild(i).gameObject.SetActive(true);
				
				_freeSelectionButton.transform.GetChild(i).GetComponent<UiVoMM>().UpdateUI(i+1+(8*(_curruntSlide - 1)),fileInfo[i+(8*(_curruntSlide-1))].FullName);
				
			}
		}
		
	}

	/// <summary>
	/// Musics the button.
	/// </summary>
	void MusicButton()
	{
		// A stored 0 means on, matching Start.
		_isMusicPlay = !_isMusicPlay;

		if(_isMusicPlay)
		{
			PlayerPrefs.SetInt("Music",0);
			_musicCheckMarck.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("Music",1);
			_musicCheckMarck.SetActive(false);
		}
		// The click follows the sound flag, which this toggle leaves as it is.
		playSound();
	}

	/// <summary>
	/// Sounds the button.
	/// 
	/// Called when Sound Clciked
	/// </summary>
	void SoundButton()
	{
		_isSoundPlay = !_isSoundPlay;

		if(_isSoundPlay)
		{
			PlayerPrefs.SetInt("Sound",0);
			_soundCheckMark.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("Sound",1);
			_soundCheckMark.SetActive(false);
		}
		// This runs after the toggle, so the click sounds only when sound ends up on.
		playSound();
	}


	/// <summary>
	/// For play the sound
	/// just calling the sound manager
	/// </summary>
	void playSound()
	{
		// Plays the button click only while _isSoundPlay is true.
		if(_isSoundPlay)
		{
			_uiAudioManager.PlayButtonSoundSound();
		}
	}

	/// <summary>
	/// Loads the game play.
	/// Procedures as worked before Scenen loadin
	/// </summary>
	void loadGamePlay()
	{
		//Loding Screen mangement 
		_fadtexure._fadeSpeed = 10.0f;
		// The fade speed is set first so this fade in uses it. Build index 1 then loads
		// asynchronously, and the menu keeps running until the switch.
		_fadtexure._fadIn();
		SceneManager.LoadSceneAsync(1);
	}

#endregion
}

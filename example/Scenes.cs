// The scenes of the build list, made from the game's own components and wired as the scripts read them:
// 0 the main menu, 1 loading, 2 the game. Buttons stand apart on one wall so that none hides another.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code: MainMenu, Loading and Game create the objects, add the game's
/// components and fill their fields directly, so a scene is complete once its method returns. Every
/// object comes from Make, and Button places interactive boxes on a grid driven by three shared
/// fields that MainMenu and Game reset before building. Game creates managers, player, world and
/// interface first, then wires the fields, with second copies of many interface items kept under an
/// inactive holder. Helpers such as Domino, Tool, PopUp and SavedText build the shapes that repeat.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// _slot is the next free grid cell, _wall the z of the button wall and _lowest the height of
    /// row 0; MainMenu and Game reset all three, so each scene's grid starts at cell 0.
    /// </summary>
    static int _slot;
    static float _wall, _lowest;

    static GameObject Make(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        // Parenting first and then zeroing the local position puts a child on its parent's pivot;
        // e.g. a Label under a button sits on that button.
        if (parent != null) go.transform.SetParent(parent);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(1, 1, 1);
        // Activation is set last, after the transform is placed.
        go.SetActive(active);
        return go;
    }

    static GameObject Make(string name, Transform parent, Vector3 position, Vector3 scale, bool active = true)
    {
        GameObject go = Make(name, parent, active);
        // Position is set in world space after parenting, so the given point holds whatever the
        // parent's position; the scale stays local.
        go.transform.position = position;
        go.transform.localScale = scale;
        return go;
    }

    static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

    static TextMesh Label(string name, Transform parent, string text, bool active = true)
    {
        TextMesh mesh = Add<TextMesh>(Make(name, parent, active));
        mesh.text = text;
        return mesh;
    }

    /// <summary>A box on the wall, in the next free place of a grid of 8 a row.</summary>
    static GameObject Button(string name, Transform parent, string tag, bool active = true)
    {
        // Cells fill left to right, 8 a row, 1.2 apart in x and 0.6 apart in height; e.g. cell 9
        // lands at x -3.0 in row 1, at _lowest + 0.6. The 1 by 0.4 boxes leave 0.2 gaps both ways,
        // and inactive buttons still take a cell, so a panel shown later never lands on a visible
        // button.
        int n = _slot++;
        GameObject go = Make(name, parent, new Vector3(-4.2f + 1.2f * (n % 8), _lowest + 0.6f * (n / 8), _wall), new Vector3(1, 0.4f, 0.1f), active);
        go.tag = tag;
        // The collider is what Program's Look aims at and what lets Show list the button.
        Add<BoxCollider>(go);
        return go;
    }

    /// <summary>
    /// These carry only a name, plus a colour for materials, which is what Show prints for them.
    /// </summary>
    static Sprite Sprite(string name) { return new Sprite { name = name }; }
    static Material Material(string name, Color color) { return new Material { name = name, color = color }; }
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    /// <summary>The head: a camera with the pointer pair (the ray runs from Pointer1 toward Pointer2).</summary>
    static Transform Head(Transform parent, Vector3 position, out Transform pointer1, out Transform pointer2)
    {
        // The name "Main Camera" is what Program's Camera looks up, so every command that aims
        // acts on this object.
        GameObject camera = Make("Main Camera", parent, position, new Vector3(1, 1, 1));
        Add<Camera>(camera);
        // Pointer1 stays on the camera and Pointer2 sits 100 units ahead on local z, so the pair
        // turns with the head.
        pointer1 = Make("Pointer1", camera.transform).transform;
        pointer1.localPosition = Vector3.zero;
        pointer2 = Make("Pointer2", camera.transform).transform;
        pointer2.localPosition = new Vector3(0, 0, 100);
        // Starts pitched 10 degrees; a positive x Euler angle tilts the view down.
        camera.transform.rotation = Quaternion.Euler(10, 0, 0);
        return camera.transform;
    }

    static Fading Fade(Transform parent)
    {
        GameObject fade = Make("Fade", parent);
        SpriteRenderer sprite = Add<SpriteRenderer>(fade);
        // RanderOrder gets order 100, and the Fading component receives this object's
        // SpriteRenderer as its fade texture.
        Add<RanderOrder>(fade).OrderInlayer = 100;
        Fading fading = Add<Fading>(fade);
        fading._fadeOutTexure = sprite;
        return fading;
    }

    // ---- 0: main menu ----

    public static void MainMenu()
    {
        // Menu wall at z 6, row 0 at height 0.5; the menu makes 32 buttons, so cells 0 to 31 fill
        // rows 0 to 3 and the last one, ExitNo, sits at x 4.2 and height 2.3.
        _slot = 0;
        _wall = 6;
        _lowest = 0.5f;
        Transform p1, p2;
        // Head at eye height 1.6 with no parent; p1 and p2 are handed to the menu manager at the
        // end.
        Transform head = Head(null, new Vector3(0, 1.6f, 0), out p1, out p2);
        Add<Mouseroation>(head.gameObject);

        GameObject manager = Make("MenuManager", null);
        UiManagerForMainMenu menu = Add<UiManagerForMainMenu>(manager);
        Add<QuitEventListener>(manager);
        Add<GD>(manager);
        Add<PivotSeterScriptForMenu>(manager);
        // The globe sits at (0,6,12), beyond the button wall at z 6.
        Add<RotaterScript>(Make("MenuGlobe", null, new Vector3(0, 6, 12), new Vector3(2, 2, 2)));

        GameObject uiAudio = Make("UIAudio", null);
        Add<AudioSource>(uiAudio);
        UIAudioManager audio = Add<UIAudioManager>(uiAudio);
        audio._buttonSound = Clip("button");

        // EntirePanel holds every menu panel except the exit pop-up; only ModePanel starts active,
        // and the rest are built inactive.
        Transform entire = Make("EntirePanel", null).transform;
        Transform modes = Make("ModePanel", entire).transform;
        MenuButton("FreeMode", modes, UiManagerForMainMenu.UIElimentsMM.FreeMode);
        MenuButton("GuidedMode", modes, UiManagerForMainMenu.UIElimentsMM.GuidedMode);
        MenuButton("Tutorial", modes, UiManagerForMainMenu.UIElimentsMM.Tutorial);
        GameObject sound = MenuButton("Sound", modes, UiManagerForMainMenu.UIElimentsMM.SoundButton);
        GameObject music = MenuButton("Music", modes, UiManagerForMainMenu.UIElimentsMM.MusicButton);
        // Check marks are children of their buttons, so they sit on them; these two fields are set
        // through Engine.SetField instead of direct assignment.
        Engine.SetField(menu, "_soundCheckMark", Label("SoundCheckMark", sound.transform, "✓").gameObject);
        Engine.SetField(menu, "_musicCheckMarck", Label("MusicCheckMark", music.transform, "✓").gameObject);

        Transform gameType = Make("GameTypePanel", entire, false).transform;
        MenuButton("NewGame", gameType, UiManagerForMainMenu.UIElimentsMM.NewGame);
        MenuButton("SaveGame", gameType, UiManagerForMainMenu.UIElimentsMM.SaveGame);
        MenuButton("Back", gameType, UiManagerForMainMenu.UIElimentsMM.Back);
        // Both mode labels start hidden inside the game-type panel, which is itself inactive.
        menu._freeModeLable = Label("FreeLabel", gameType, "Free Mode", false).gameObject;
        menu._gudedModeLable = Label("GuidedLabel", gameType, "Guided Mode", false).gameObject;

        Transform guided = Make("GuidedPanel", entire, false).transform;
        // PatternNom numbers the three pattern buttons 1 to 3, while all of them share the
        // patternBtn element.
        for (int k = 1; k <= 3; k++)
            MenuButton("Pattern" + k, guided, UiManagerForMainMenu.UIElimentsMM.patternBtn).GetComponent<UiVoMM>().PatternNom = k;
        MenuButton("GudedMenuBack", guided, UiManagerForMainMenu.UIElimentsMM.GudedMenuBack);

        Transform notSaved = Make("NotSavedPopUp", entire, false).transform;
        Label("NotSavedText", notSaved, "No saved game.");
        MenuButton("Ok", notSaved, UiManagerForMainMenu.UIElimentsMM.Ok);

        Transform slots = Make("SavedLayoutPanel", entire, false).transform;
        // Eight inactive save slots take cells 13 to 20; each holds an empty caption, a hidden
        // select mark and a white thumbnail renderer at its own origin.
        for (int i = 1; i <= 8; i++)
        {
            Transform slot = MenuButton("Slot" + i, slots, UiManagerForMainMenu.UIElimentsMM.FreeModeSelectButton, false).transform;
            Label("New Text", slot, "");
            Label("SelectMark", slot, "✓", false);
            Add<MeshRenderer>(Make("ThumbNail", slot)).sharedMaterial = Material("Thumbnail", Color.white);
        }
        menu._nextBtn = MenuButton("Next", slots, UiManagerForMainMenu.UIElimentsMM.Next);
        menu._PreviousBtn = MenuButton("Previous", slots, UiManagerForMainMenu.UIElimentsMM.Previous);
        menu._SelectButton = MenuButton("Select", slots, UiManagerForMainMenu.UIElimentsMM.SelectButton);
        // Cancel and Delete start hidden, while Next, Previous and Select are shown.
        menu._CancleButton = MenuButton("Cancel", slots, UiManagerForMainMenu.UIElimentsMM.CancleSlectMode, false);
        menu._deleteButton = MenuButton("Delete", slots, UiManagerForMainMenu.UIElimentsMM.DeleteButton, false);
        MenuButton("BackFromFreeModeSelection", slots, UiManagerForMainMenu.UIElimentsMM.BackFromFreeModeSelection);
        menu._sliderText = Label("SlideText", slots, "");

        Transform deletePopUp = Make("DeletePopUp", entire, false).transform;
        menu._deleteConformationText = Label("DeleteText", deletePopUp, "");
        MenuButton("YesBtn", deletePopUp, UiManagerForMainMenu.UIElimentsMM.YesBtn);
        MenuButton("NoBtn", deletePopUp, UiManagerForMainMenu.UIElimentsMM.NoBtn);

        Transform nothingSelected = Make("NothingSelectedPopUp", entire, false).transform;
        Label("NothingSelectedText", nothingSelected, "Select a pattern first.");
        MenuButton("DeleteOK", nothingSelected, UiManagerForMainMenu.UIElimentsMM.DeleteOK);

        // Parented to nothing, so deactivating EntirePanel leaves the exit pop-up as it is.
        Transform exit = Make("ExitPopUp", null, false).transform;
        Label("ExitText", exit, "Do you want to exit?");
        MenuButton("ExitYes", exit, UiManagerForMainMenu.UIElimentsMM.ExitYes);
        MenuButton("ExitNo", exit, UiManagerForMainMenu.UIElimentsMM.ExitNo);

        menu._ModeTypeButton = modes.gameObject;
        menu._gameTypeButton = gameType.gameObject;
        menu._guidedModesButtons = guided.gameObject;
        menu._notSavePopUp = notSaved.gameObject;
        menu._freeSelectionButton = slots.gameObject;
        menu._deleteConformationPanel = deletePopUp.gameObject;
        menu._notSelectedPanel = nothingSelected.gameObject;
        menu._exitConfirmation = exit.gameObject;
        menu._EntirePanel = entire.gameObject;
        // The menu gets its own new DominosVoList.
        menu._dominoVolist = new DominosVoList();
        menu._uiAudioManager = audio;
        menu._mainCamera = head;
        menu._pointer_1 = p1;
        menu._pointer_2 = p2;
        menu._fadtexure = Fade(null);
    }

    static GameObject MenuButton(string name, Transform parent, UiManagerForMainMenu.UIElimentsMM element, bool active = true)
    {
        // Every menu button is tagged UiButton and carries a UiVoMM naming the element it stands
        // for.
        GameObject button = Button(name, parent, "UiButton", active);
        Add<UiVoMM>(button)._uiElimentsMM = element;
        return button;
    }

    // ---- 1: loading ----

    public static void Loading()
    {
        // Loading holds only a LoadingManager whose _sceneNum is build index 2, the game scene.
        Add<LoadingManager>(Make("LoadingManager", null))._sceneNum = 2;
    }

    // ---- 2: game ----

    public static void Game()
    {
        _slot = 0;
        // Game wall at z 8, row 0 at height 2.5; its 26 buttons fill cells 0 to 25: toolbar 0 to
        // 6, palette 7 to 11, then pop-up and tutorial buttons.
        _wall = 8;
        _lowest = 2.5f;
        // Five colours indexed 0 to 4; index i colours prefab i and pattern domino i+1, and the
        // same array goes to spawn._color.
        var colors = new[] { new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 1, 0), new Color(1, 1, 0), new Color(1, 0, 1) };
        var gray = new Color(0.5f, 0.5f, 0.5f);

        // Managers first: their Update order is the order they are made in.
        UiManager ui = Add<UiManager>(Make("UiManager", null));
        // The quit listener shares the UiManager's object, and ClickManager shares the
        // InputManager's.
        Add<QuitEventListener>(ui.gameObject);
        SpawnManager spawn = Add<SpawnManager>(Make("SpawnManager", null));
        GamePlayManager play = Add<GamePlayManager>(Make("GamePlayManager", null));
        GameObject inputObject = Make("InputManager", null);
        InputEventManager input = Add<InputEventManager>(inputObject);
        Add<ClickManager>(inputObject);
        CameraMovementManager cameraMove = Add<CameraMovementManager>(Make("CameraManager", null));
        TutsManager tuts = Add<TutsManager>(Make("TutsManager", null));
        SerializeHandller save = Add<SerializeHandller>(Make("SaveHandler", null));

        GameObject audioObject = Make("AudioManager", null);
        Add<AudioSource>(audioObject);
        AudioSource background = Add<AudioSource>(Make("BackgroundMusic", audioObject.transform));
        background.clip = Clip("background");
        AudioManager audio = Add<AudioManager>(audioObject);
        audio._bgAudioSource = background;
        audio._dominoSound = Clip("domino");
        audio._bgAudioClip = background.clip;

        GameObject shotCamera = Make("ThumbnailCamera", null);
        Camera shot = Add<Camera>(shotCamera);
        // Renders into a 512 by 384 texture with a 24-bit depth buffer; disabled so it is not
        // drawn as a scene camera, and its ScreenShot goes to the save handler's _screenShot.
        shot.targetTexture = new RenderTexture(512, 384, 24);
        shot.enabled = false;
        Engine.SetField(save, "_screenShot", Add<ScreenShot>(shotCamera));

        // The player: holder, head, pointer pair, and the hit marker that turns with the head.
        Transform holder = Make("CameraHolder", null, new Vector3(0, 0, -4), new Vector3(1, 1, 1)).transform;
        Transform p1, p2;
        // The head is placed at world (0,1.7,-4) after being parented to the holder at (0,0,-4),
        // so its local offset is (0,1.7,0).
        Transform head = Head(holder, new Vector3(0, 1.7f, -4), out p1, out p2);
        Add<Mouseroation>(head.gameObject);
        GameObject marker = Make("HitMarker", null);
        // The marker has no parent; PointerSeter gets the head, and HitMarkerAhead sits 1 unit
        // along the marker's local z.
        Add<PointerSeter>(marker)._camera = head;
        Make("HitMarkerAhead", marker.transform).transform.localPosition = new Vector3(0, 0, 1);

        // 40 by 40 and 0.1 thick, centred at y -0.05, so the floor's top is y 0.
        GameObject floor = Make("Floor", null, new Vector3(0, -0.05f, 0), new Vector3(40, 0.1f, 40));
        floor.tag = "Surface";
        Add<BoxCollider>(floor);
        Add<MeshRenderer>(floor).sharedMaterial = Material("Floor", gray);

        // The ghost: a trigger on layer 2 that the first gaze cast passes through.
        Transform mover = Make("GhostMover", null).transform;
        Transform ghostHolder = Make("GhostHolder", mover).transform;
        // The ghost is 1 tall and centred at 0.51, so its base is 0.01 above the floor top; it has
        // a domino's 0.5 by 1 by 0.2 size and sits two levels under GhostMover.
        GameObject ghost = Make("Ghost", ghostHolder, new Vector3(0, 0.51f, 0), new Vector3(0.5f, 1, 0.2f));
        ghost.layer = 2;
        Add<BoxCollider>(ghost).isTrigger = true;
        Add<MeshRenderer>(ghost).sharedMaterial = Material("Ghost", new Color(1, 1, 1, 0.5f));
        TriggerDetectionScript trigger = Add<TriggerDetectionScript>(ghost);
        // A red, half-clear material handed to the trigger script.
        trigger._collideMat = Material("Collide", new Color(1, 0, 0, 0.5f));

        Transform dominoes = Make("DominoHolder", null).transform;
        var prefabs = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Each prefab is built kinematic and unparented, then passed to Engine.Prefab;
            // DominoVo._prefabsId records i, the same index as its colour.
            prefabs[i] = Engine.Prefab(Domino("Domino" + i, null, Vector3.zero, colors[i], true));
            Add<DominoVo>(prefabs[i])._prefabsId = i;
        }

        // UI2 starts inactive, so every second copy parented to it is inactive in the hierarchy
        // and Show skips it.
        Transform mirror = Make("UI2", null, false).transform;
        Transform particles = Make("Particles", null).transform;
        Add<ParticleSystem>(particles.gameObject);

        // The toolbar; each button has its icon, with its label, at child 0.
        GameObject playButton = Tool("PlayButton", "Button", "Play");
        GameObject deleteButton = Tool("DeleteButton", "Delete", "Delete");
        GameObject saveButton = Tool("SaveButton", "Save", "Save");
        GameObject clearButton = Tool("ClearButton", "Clear", "Clear");
        GameObject menuButton = Tool("MainMenuButton", "MainMenu", "Main Menu");
        GameObject undoButton = Tool("UndoButton", "UiButton", "Undo");
        // Only Undo and Sound, tagged UiButton, get a UiVo element; the other five tool buttons
        // carry their own tags instead.
        Add<UiVo>(undoButton)._uiEliments = UiManager.UIEliments.UndoButton;
        GameObject soundButton = Tool("SoundButton", "UiButton", "Sound");
        Add<UiVo>(soundButton)._uiEliments = UiManager.UIEliments.SoundOnOff;

        Transform palette = Make("Palette", null).transform;
        var paletteSprites = new SpriteRenderer[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject block = Button("Colour" + i, palette, "Color");
            paletteSprites[i] = Add<SpriteRenderer>(block);
            // Only Colour0 starts white and the others black; each ColorBlockVo gets its index and
            // its sprite, and the same array becomes spawn._colorSpriteArr.
            paletteSprites[i].color = i == 0 ? Color.white : Color.black;
            ColorBlockVo vo = Add<ColorBlockVo>(block);
            vo._index = i;
            vo._sprrite = paletteSprites[i];
        }

        GameObject clearPopUp = PopUp("ClearPopUp", "Remove every domino?", "ClearYes", UiManager.UIEliments.yesbutton, "ClearNo", UiManager.UIEliments.nobuttons);
        GameObject savePopUp = PopUp("SavePopUp", "Save the changes?", "SaveYes", UiManager.UIEliments.YesBtn_save, "SaveNo", UiManager.UIEliments.NoBtn_save);
        // SaveCancel joins the save pop-up as a third button and takes the next cell.
        UiButton("SaveCancel", savePopUp.transform, UiManager.UIEliments.Cancel_save);
        GameObject menuPopUp = PopUp("MainMenuPopUp", "Go back to the main menu?", "MainMenuYes", UiManager.UIEliments.yesButton_MM, "MainMenuNo", UiManager.UIEliments.NoButton_MM);
        GameObject exitPopUp = PopUp("ExitPopUp", "Do you want to exit?", "ExitYes", UiManager.UIEliments.ExitYes, "ExitNo", UiManager.UIEliments.ExitNo);
        GameObject skipPopUp = PopUp("SkipPopUp", "Skip the tutorial?", "YesSkip", UiManager.UIEliments.YesSkip, "NoSkip", UiManager.UIEliments.NoSkip);
        // TutorPopUp is built directly because it has only an OK button; Next and Skip are
        // unparented and start hidden.
        GameObject tutorPopUp = Make("TutorPopUp", null, false);
        UiButton("OkTutor", tutorPopUp.transform, UiManager.UIEliments.OkTutor);
        GameObject nextButton = UiButton("Next", null, UiManager.UIEliments.NextTutor, false);
        GameObject skipButton = UiButton("Skip", null, UiManager.UIEliments.SkipTutor, false);

        // Each SavedText pairs a "Saved" TextMesh with a fully transparent SpriteRenderer; the
        // second one sits under UI2.
        SpriteRenderer saved = SavedText("SavedText", null);
        SpriteRenderer saved2 = SavedText("SavedText2", mirror);
        Text modeText = Add<Text>(Make("ModeText", null));
        modeText.text = "Building Mode";
        GameObject guidedImage = Make("GuidedImage", null, false);
        for (int k = 1; k <= 3; k++) Label("GuidedImage" + k, guidedImage.transform, "Guide for pattern " + k, false);

        // The tutorial's scene: the circles to place in and the play pattern to push.
        GameObject tutSetup = Make("TutSetup", null);
        GameObject circles = Make("Circles", tutSetup.transform, false);
        for (int i = 0; i < 3; i++)
        {
            // Circles at x -1.5, 0 and 1.5, 0.004 thick and centred at 0.002, so they lie on the
            // floor top; tagged TutCollider on layer 8, the dominoes' layer, under the inactive
            // Circles holder.
            GameObject circle = Make("Circle" + (i + 1), circles.transform, new Vector3(-1.5f + 1.5f * i, 0.002f, 0), new Vector3(1, 0.004f, 1));
            circle.tag = "TutCollider";
            circle.layer = 8;
            Add<BoxCollider>(circle);
        }
        GameObject pattern = Make("PlayPattern", null, false);
        for (int i = 0; i < 5; i++)
        {
            // Pattern dominoes run from x -1 to 1 in 0.5 steps at z 3, non-kinematic and resting
            // 0.01 above the floor; their colliders are switched off, which Show prints as
            // collider off.
            GameObject d = Domino("PatternDomino" + (i + 1), pattern.transform, new Vector3(-1 + 0.5f * i, 0.51f, 3), colors[i], false);
            d.GetComponent<BoxCollider>().enabled = false;
        }
        Text tutText = Add<Text>(Make("TutorialText", null, false));

        Fading fade = Fade(null);
        Transform pivot = Make("CameraPivot", null).transform;

        // The wiring below only assigns fields, and its order matters once: ui reads spawn's
        // second pop-ups, so spawn's fields must be set first.
        play._movingObject = mover;
        play._gostHolder = ghostHolder;
        play._mainCamera = head;
        play._spawnManager = spawn;
        play._ModeText = modeText;
        play._ModeText2 = Add<Text>(Make("ModeText2", mirror));
        play._playModeTexure = Sprite("play");
        play._buildingModeTexure = Sprite("build");
        // _modeChanger, _deleteStateText and _gameStateText come from child 0 of their toolbar
        // buttons, the icon Tool adds; the Play icon serves both _modeChanger and _gameStateText.
        play._modeChanger = playButton.transform.GetChild(0).GetComponent<SpriteRenderer>();
        play._modeChanger2 = Add<SpriteRenderer>(Make("PlayIcon2", mirror));
        play._gostCollider = ghost;
        play._AudioBox = soundButton;
        play._AudioBox2 = Make("SoundButton2", mirror);
        play._rotateImage = Add<Image>(Make("RotateImage", null));
        play._triggerDetectionScript = trigger;
        play._colorHolder = palette.gameObject;
        play._hitPointRef = marker.transform;
        play._dominoHolder = dominoes;
        play._hoverMat = Material("Hover", new Color(1, 0.5f, 0));
        play._deleteStateText = deleteButton.transform.GetChild(0).GetComponent<TextMesh>();
        play._deleteStateText2 = Add<TextMesh>(Make("DeleteText2", mirror));
        // CenterDot is a child of the head at its origin, so it moves with the view.
        play._centerDot = Make("CenterDot", head).transform;
        play._dummy = Make("Dummy", null).transform;
        play._guidedImage = guidedImage;
        play._ClearButton = clearButton;
        play._playModeButton = playButton;
        play._DeletModeButton = deleteButton;
        play._saveButton = saveButton;
        play._ClearButton2 = Make("ClearButton2", mirror);
        play._playModeButton2 = Make("PlayButton2", mirror);
        play._DeletModeButton2 = Make("DeleteButton2", mirror);
        play._saveButton2 = Make("SaveButton2", mirror);
        play._tutsManager = tuts;
        play._undoButton = undoButton;
        play._mainmenuButton = menuButton;
        play._DeleteTogleText = Make("DeleteToggleText", null);
        play._undoButton2 = Make("UndoButton2", mirror);
        play._mainmenuButton2 = Make("MainMenuButton2", mirror);
        play._DeleteTogleText2 = Make("DeleteToggleText2", mirror);
        play._gameStateText = playButton.transform.GetChild(0).GetComponent<TextMesh>();
        play._gameStateText2 = Add<TextMesh>(Make("PlayText2", mirror));
        play._pointer_1 = p1;
        play._pointer_2 = p2;

        spawn._gostObject = ghost.transform;
        spawn._dominoHolder = dominoes;
        spawn._conforMationMenu = clearPopUp;
        spawn._conforMationMenu2 = Make("ClearPopUp2", mirror);
        spawn._DominoList = new List<GameObject>();
        spawn._undoList = new List<GameObject>();
        spawn._rotateColorImage = Add<Image>(Make("ColourImage", null));
        spawn._domino = prefabs;
        spawn._color = colors;
        spawn._SH = save;
        spawn._actionText = saved;
        spawn._actionText2 = saved2;
        spawn._conformationSavePopUp = savePopUp;
        spawn._conformationSavePopUp2 = Make("SavePopUp2", mirror);
        spawn._particles = particles;
        spawn._conforMationPopUpMM = menuPopUp;
        spawn._conforMationPopUpMM2 = Make("MainMenuPopUp2", mirror);
        spawn._tutsManager = tuts;
        spawn._colorSpriteArr = paletteSprites;
        spawn._triggerDetectionScript = trigger;
        spawn._pointer_1 = p1;
        spawn._pointer_2 = p2;
        spawn._fadeTexure = fade;
        spawn._audioManager = audio;

        ui._conforMationPanel = clearPopUp;
        ui._conforMationPanel_save = savePopUp;
        ui._conforMationPanel_MM = menuPopUp;
        // These three reuse the pop-ups made for spawn under UI2, so both managers hold the same
        // objects.
        ui._conforMationPanel1 = spawn._conforMationMenu2;
        ui._conforMationPanel_save1 = spawn._conformationSavePopUp2;
        ui._conforMationPanel_MM1 = spawn._conforMationPopUpMM2;
        ui._spawnManager = spawn;
        ui._SH = save;
        ui._audioManager = audio;
        ui._slide1 = Make("Slide1", null);
        ui._slide2 = Make("Slide2", null, false);
        ui._tutorialSkipPopUP = skipPopUp;
        ui._tutorialSkipButton = skipButton;
        ui._pointer_1 = p1;
        ui._pointer_2 = p2;
        ui._exitConfirmation = exitPopUp;
        ui._exitConfirmation1 = Make("ExitPopUp1", mirror);
        ui._soundOnSprite = Sprite("sound on");
        ui._soundOffSprite = Sprite("sound off");
        ui._SoundButton = soundButton.transform.GetChild(0).GetComponent<SpriteRenderer>();
        ui._SoundButton1 = Add<SpriteRenderer>(Make("SoundIcon1", mirror));
        ui._mainCamera = head;

        input._spawnManager = spawn;
        input._debugText = Add<Text>(Make("DebugText", mirror));
        input.GVRControl = p1;
        input._menuObjects = palette;
        input._cameraHolder = holder;
        input._cameraMovementManager = cameraMove;
        // Both camera-manager fields get the same component.
        input._camMovementManager = cameraMove;

        cameraMove._cameraHolder = holder;
        cameraMove._pointer = marker.transform;
        cameraMove._enviroment = floor.transform;
        cameraMove._tempCamHolder = pivot;
        cameraMove._cameraPointer = marker.transform;
        // The bounds run from -15 to 15 in x and from -15 to 4 in z.
        cameraMove.boundary = new Boundary { xMin = -15, xMax = 15, zMin = -15, zMax = 4 };
        cameraMove._camera = head;
        cameraMove._tutManager = tuts;
        cameraMove.GVRControl = p1;

        tuts._actionText = tutText;
        // Four empty tutorial domino holders; the next line lists the seven toolbar buttons in the
        // order they were made.
        tuts._dominoHolder = new[] { Make("TutDominoes1", null), Make("TutDominoes2", null), Make("TutDominoes3", null), Make("TutDominoes4", null) };
        tuts._buttons = new[] { playButton, deleteButton, saveButton, clearButton, menuButton, undoButton, soundButton };
        tuts._deleteButton = deleteButton;
        tuts._playButton = playButton;
        tuts._spawnManager = spawn;
        tuts._firstDot = circles;
        tuts._saveButton = saveButton;
        tuts._TutorPopUp = tutorPopUp;
        tuts._modeText = modeText.gameObject;
        tuts._gostDomino = mover.gameObject;
        tuts._allDominoHolder = dominoes.gameObject;
        tuts._gostDominoArrow = Arrow("GhostArrow");
        tuts._saveArrowArrow = Arrow("SaveArrow");
        tuts._deleteButtonArrow = Arrow("DeleteButtonArrow");
        tuts._deleteBkockArrow = Arrow("DeleteDominoArrow");
        tuts._playButtonArrow = Arrow("PlayButtonArrow");
        tuts._editArrow = Arrow("EditArrow");
        tuts._playPatternArrow = Arrow("PlayPatternArrow");
        tuts._actionTextBackGround = Make("TutorialTextBackground", null, false);
        tuts._playPatern = pattern;
        tuts._leftrightArrow = Arrow("LeftRightArrow");
        tuts._updownArrow = Arrow("UpDownArrow");
        tuts._headTilt = Arrow("HeadTilt");
        tuts._controllerTap = Arrow("ControllerTap");
        tuts._arrowpointer = Arrow("ArrowPointer");
        tuts._tutSetup = tutSetup;
        tuts._nextButton = nextButton;
        tuts._skipTut = skipButton;
        tuts._customGaze = Make("CustomGaze", null, false);
        tuts._UI2 = mirror.gameObject;
        tuts._colorGray = gray;
        tuts._colorWhite = Color.white;
        tuts._fadeTexture = fade;

        // The save handler gets its own DominosVoList, separate from the menu's.
        save._dominoVolist = new DominosVoList();
        save._SM = spawn;
        save._fadTexure = fade;
    }

    static GameObject Domino(string name, Transform parent, Vector3 position, Color color, bool kinematic)
    {
        // Dominoes are 0.5 by 1 by 0.2, tagged Domino on layer 8 with gravity off; the caller
        // picks kinematic, true for prefabs and false for the play pattern, and each gets its own
        // material named after it.
        GameObject d = Make(name, parent, position, new Vector3(0.5f, 1, 0.2f));
        d.tag = "Domino";
        d.layer = 8;
        Add<BoxCollider>(d);
        Rigidbody body = Add<Rigidbody>(d);
        body.isKinematic = kinematic;
        body.useGravity = false;
        Add<MeshRenderer>(d).sharedMaterial = Material(name, color);
        return d;
    }

    static GameObject Tool(string name, string tag, string label)
    {
        // Tool buttons have no parent and take the caller's tag; the icon is a Label, so it
        // carries a TextMesh with the caption as well as a SpriteRenderer.
        GameObject button = Button(name, null, tag);
        Add<SpriteRenderer>(Label(name + "Icon", button.transform, label).gameObject);
        return button;
    }

    static GameObject UiButton(string name, Transform parent, UiManager.UIEliments element, bool active = true)
    {
        GameObject button = Button(name, parent, "UiButton", active);
        Add<UiVo>(button)._uiEliments = element;
        return button;
    }

    static GameObject PopUp(string name, string text, string yes, UiManager.UIEliments yesElement, string no, UiManager.UIEliments noElement)
    {
        // The pop-up root starts inactive; its label and two buttons are active yet hidden with
        // it, and the buttons still take grid cells.
        GameObject popUp = Make(name, null, false);
        Label(name + "Text", popUp.transform, text);
        UiButton(yes, popUp.transform, yesElement);
        UiButton(no, popUp.transform, noElement);
        return popUp;
    }

    static SpriteRenderer SavedText(string name, Transform parent)
    {
        GameObject go = Make(name, parent);
        Add<TextMesh>(go).text = "Saved";
        SpriteRenderer sprite = Add<SpriteRenderer>(go);
        sprite.color = new Color(1, 1, 1, 0);
        return sprite;
    }

    /// <summary>
    /// An arrow is an empty, inactive object with no parent, named for its role.
    /// </summary>
    static GameObject Arrow(string name) { return Make(name, null, false); }
}

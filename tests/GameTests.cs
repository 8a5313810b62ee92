/*
 * Drives whole play sessions through scripted text commands and checks what the game shows, logs,
 * saves and remembers. Each test builds a fresh Game and uses In to put a fixed opening sequence
 * ahead of its own commands. It then runs them in order and splits the output into the screens its
 * show commands produced. Commands act on the current gaze, so a look must come before the click
 * it is meant for. Game.Line and Game.Lines pick an object's line out of a screen by name, and the
 * tests take a null line to mean the object is not shown.
 */
using System.IO;
using System.Linq;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Builds one command list from a start sequence and the test's own commands, so every test
    /// opens from the same state.
    /// </summary>
    static string[] In(string[] start, params string[] commands) { return Game.Commands(start, commands); }

    [Fact]
    public void TheBackButtonInTheGameOpensItsExitPopUpAndExitYesQuits()
    {
        var game = new Game();
        // Three show commands but only two screens are expected: once ExitYes quits, the last show
        // produces nothing. The pop-up comes from the back command, not from a gaze click.
        string[] screens = Game.Screens(game.Run(In(Game.FreeGame, "back", "show", "look ExitNo", "click", "show", "back", "look ExitYes", "click", "show")));
        Assert.Equal(2, screens.Length);
        Assert.NotNull(Game.Line(screens[0], "ExitYes"));
        Assert.Null(Game.Line(screens[1], "ExitYes"));
        Assert.Contains("Application.Quit will work in App only.\nApplication.Quit", game.Log);
    }

    [Fact]
    public void ClickingTheFloorPlacesADominoOfTheGhostsColourAndTheGhostTakesTheNext()
    {
        var game = new Game();
        // Clicking floor point (1, 0, 2) should stand the first domino there at height 0.51.
        // Looking away then moves only the ghost, which should carry blue, the colour after the
        // first domino's red.
        string screen = game.Run(In(Game.FreeGame, "look 1 0 2", "click", "look 3 0 3", "show"));
        Assert.Contains("(1.00, 0.51, 2.00)", Game.Line(screen, "Domino0(Clone)"));
        Assert.Contains("colour RGBA(0.00, 0.00, 1.00, 1.00)", Game.Line(screen, "Ghost"));
        Assert.Contains("Audio: AudioManager plays domino", game.Log);
    }

    [Fact]
    public void AClickWhereADominoStandsPlacesNothingUntilTheGhostMovesOff()
    {
        var game = new Game();
        // The second click lands on the domino just placed, so it must add nothing and leave the
        // ghost in the Collide material. Moving the gaze to (2, 0, 0) restores the Ghost material,
        // and the third click places the next clone, Domino1.
        string[] screens = Game.Screens(game.Run(In(Game.FreeGame, "look 0 0 0", "click", "click", "show", "look 2 0 0", "show", "click", "show")));
        Assert.Single(Game.Lines(screens[0], "Domino0(Clone)"));
        Assert.Empty(Game.Lines(screens[0], "Domino1(Clone)"));
        Assert.Contains("material Collide", Game.Line(screens[0], "Ghost"));
        Assert.Contains("material Ghost", Game.Line(screens[1], "Ghost"));
        Assert.Contains("(2.00, 0.51, 0.00)", Game.Line(screens[2], "Domino1(Clone)"));
    }

    [Fact]
    public void APaletteBlockColoursTheGhostAndTheNextDomino()
    {
        var game = new Game();
        // Choosing Colour2 should mark that block white and the first block black and turn the
        // ghost green. The next clone should be Domino2, named after the chosen block even though
        // it is the first domino placed.
        string screen = game.Run(In(Game.FreeGame, "look Colour2", "click", "show", "look 0 0 0", "click", "show"));
        string[] screens = Game.Screens(screen);
        Assert.Contains("colour RGBA(1.00, 1.00, 1.00, 1.00)", Game.Line(screens[0], "Colour2"));
        Assert.Contains("colour RGBA(0.00, 0.00, 0.00, 1.00)", Game.Line(screens[0], "Colour0"));
        Assert.Contains("colour RGBA(0.00, 1.00, 0.00, 1.00)", Game.Line(screens[0], "Ghost"));
        Assert.NotNull(Game.Line(screens[1], "Domino2(Clone)"));
    }

    [Fact]
    public void SwipesTurnTheGhostAndTheNextDominoStandsAtThatTurn()
    {
        var game = new Game();
        // The placed domino keeps the ghost's turn at the moment of the click: 10.50 degrees of
        // yaw after a plain left swipe, and 345.50 after the later 'swipe right 0.5'.
        string[] screens = Game.Screens(game.Run(In(Game.FreeGame, "look 0 0 0", "swipe left", "click", "show", "look 2 0 0", "swipe right 0.5", "click", "show")));
        Assert.Contains("rot (0.00, 10.50, 0.00)", Game.Line(screens[0], "Domino0(Clone)"));
        Assert.Contains("rot (0.00, 345.50, 0.00)", Game.Line(screens[1], "Domino1(Clone)"));
    }

    [Fact]
    public void SwipesUpAndDownMoveTheCameraWithinTheBoundary()
    {
        var game = new Game();
        // Only the camera's z changes: one 'swipe up' gives -3.10, and 'swipe up 4' should stop at
        // 4.00, the boundary in the test's name. A single 'swipe down' then takes it back 0.90, to
        // 3.10.
        string[] screens = Game.Screens(game.Run(In(Game.FreeGame, "look 0 0 4", "swipe up", "show", "swipe up 4", "show", "swipe down", "show")));
        Assert.Contains("camera (0.00, 1.70, -3.10)", screens[0]);
        Assert.Contains("camera (0.00, 1.70, 4.00)", screens[1]);
        Assert.Contains("camera (0.00, 1.70, 3.10)", screens[2]);
    }

    [Fact]
    public void TiltingTheHeadTurnsTheViewWhileHeld()
    {
        var game = new Game();
        string[] screens = Game.Screens(game.Run(In(Game.FreeGame, "look 0 0 0", "show", "tilt 40", "wait 1", "show", "tilt 0", "show", "wait 1", "show")));
        string Camera(string screen) { return screen.Split('\n')[1]; }
        // The second line of a screen is the camera line. Holding a tilt of 40 for a second should
        // change it and leave it ending in 40.00; once the tilt is back at 0, the view should stay
        // put through another second.
        Assert.NotEqual(Camera(screens[0]), Camera(screens[1]));
        Assert.Equal(Camera(screens[2]), Camera(screens[3]));
        Assert.EndsWith(", 40.00)", Camera(screens[1]));
    }

    [Fact]
    public void PlayModeSetsTheDominoesGoingAndBuildingModePutsThemBack()
    {
        var game = new Game();
        string[] screens = Game.Screens(game.Run(In(Game.FreeGame, "look 0 0 0", "swipe left", "click", "look PlayButton", "click", "show",
            "look Domino0(Clone)", "click", "show", "look PlayButton", "click", "show")));
        // Play mode should show 'time x2' in the header and hand the dominoes to physics, not
        // kinematic and with gravity on, while the building buttons and the ghost are hidden.
        Assert.StartsWith("scene 2 time x2", screens[0]);
        Assert.Contains("\"Play Mode\"", Game.Line(screens[0], "ModeText"));
        Assert.Contains("\"Build\"", Game.Line(screens[0], "PlayButtonIcon"));
        Assert.Contains("kinematic False gravity True", Game.Line(screens[0], "Domino0(Clone)"));
        foreach (string hidden in new[] { "ClearButton", "UndoButton", "DeleteButton", "SaveButton", "Ghost" })
            Assert.Null(Game.Line(screens[0], hidden));
        Assert.DoesNotContain("force (0.00, 0.00, 0.00)", Game.Line(screens[1], "Domino0(Clone)"));
        Assert.StartsWith("scene 2 time x1", screens[2]);
        Assert.Contains("\"Building Mode\"", Game.Line(screens[2], "ModeText"));
        // Back in building mode, the domino must be kinematic again with gravity off, at its
        // placed position and turn, in its own red Domino0 material.
        Assert.Contains("(0.00, 0.51, 0.00) colour RGBA(1.00, 0.00, 0.00, 1.00) material Domino0 rot (0.00, 10.50, 0.00) kinematic True gravity False", Game.Line(screens[2], "Domino0(Clone)"));
        Assert.NotNull(Game.Line(screens[2], "ClearButton"));
    }

    [Fact]
    public void DeleteModeRemovesTheDominoInGaze()
    {
        var game = new Game();
        string[] screens = Game.Screens(game.Run(In(Game.FreeGame, "look 0 0 0", "click", "look 2 0 0", "click", "look DeleteButton", "click", "show",
            "look Domino0(Clone)", "show", "click", "show", "look DeleteButton", "click", "show")));
        Assert.Contains("\"Delete Mode\"", Game.Line(screens[0], "ModeText"));
        Assert.Contains("\"Go Back\"", Game.Line(screens[0], "DeleteButtonIcon"));
        foreach (string hidden in new[] { "Ghost", "PlayButton", "ClearButton", "UndoButton", "SaveButton", "MainMenuButton", "SoundButton" })
            Assert.Null(Game.Line(screens[0], hidden));
        // In delete mode, the domino in gaze shows Hover. The click removes just that one and
        // plays the particles at its position, and the Delete button, now labelled Go Back,
        // returns to building mode with the ghost.
        Assert.Contains("material Hover", Game.Line(screens[1], "Domino0(Clone)"));
        Assert.Null(Game.Line(screens[2], "Domino0(Clone)"));
        Assert.NotNull(Game.Line(screens[2], "Domino1(Clone)"));
        Assert.Contains("ParticleSystem Particles plays at (0.00, 0.51, 0.00)", game.Log);
        Assert.Contains("\"Building Mode\"", Game.Line(screens[3], "ModeText"));
        Assert.NotNull(Game.Line(screens[3], "Ghost"));
    }

    [Fact]
    public void AClickActsOnWhatIsInGazeNotOnWhatWasBefore()
    {
        var game = new Game();
        // Gaze passes over ClearButton to SaveButton before the click, so only the save may
        // happen: no clear pop-up and a written FreeData_2.xml. Later, a domino looked at in
        // delete mode must be deleted, and the mode must stay.
        string[] screens = Game.Screens(game.Run(In(Game.FreeGame, "look 0 0 0", "click", "look 2 0 0", "click", "look ClearButton", "look SaveButton", "click", "show",
            "look DeleteButton", "click", "look Domino0(Clone)", "click", "show")));
        Assert.Null(Game.Line(screens[0], "ClearYes"));
        Assert.True(File.Exists(game.File_("DominoFreeData/FreeData_2.xml")));
        Assert.Null(Game.Line(screens[1], "Domino0(Clone)"));
        Assert.Contains("\"Delete Mode\"", Game.Line(screens[1], "ModeText"));
    }

    [Fact]
    public void UndoRemovesThePlacedDominoesLastFirstButNotLoadedOnesNorUnderAPopUp()
    {
        var game = new Game();
        game.Run(Game.TutorialSkipped);
        game.SavedLayout(1, Game.SavedDomino(-2, 0, 0, 4));
        // Domino4 is loaded from slot 1, and Domino0 and Domino1 are placed. Undo then runs once
        // (Domino1 goes) and once under the clear pop-up (nothing may go). After the pop-up closes
        // it runs twice: the first removes Domino0 and the second must leave the loaded Domino4.
        string[] screens = Game.Screens(game.Run("look FreeMode", "click", "look SaveGame", "click", "look Slot1", "click", "wait 0.2",
            "look 0 0 0", "click", "look 2 0 0", "click", "look UndoButton", "click", "show",
            "look ClearButton", "click", "look UndoButton", "click", "look ClearNo", "click", "show", "look UndoButton", "click", "click", "show"));
        Assert.NotNull(Game.Line(screens[0], "Domino0(Clone)"));
        Assert.Null(Game.Line(screens[0], "Domino1(Clone)"));
        Assert.NotNull(Game.Line(screens[1], "Domino0(Clone)"));
        Assert.Null(Game.Line(screens[2], "Domino0(Clone)"));
        Assert.NotNull(Game.Line(screens[2], "Domino4(Clone)"));
    }

    [Fact]
    public void ClearAsksThenRemovesEveryDomino()
    {
        var game = new Game();
        string[] screens = Game.Screens(game.Run(In(Game.FreeGame, "look 0 0 0", "click", "look 2 0 0", "click", "look ClearButton", "click", "show",
            "look ClearNo", "click", "show", "look ClearButton", "click", "look ClearYes", "click", "show")));
        // ClearNo must keep both dominoes, counted as one Domino0 line plus one Domino1 line;
        // after ClearYes, no clone of any kind may be left.
        Assert.NotNull(Game.Line(screens[0], "ClearYes"));
        Assert.Null(Game.Line(screens[1], "ClearYes"));
        Assert.Equal(2, Game.Lines(screens[1], "Domino0(Clone)").Length + Game.Lines(screens[1], "Domino1(Clone)").Length);
        Assert.Null(Game.Line(screens[2], "ClearYes"));
        Assert.DoesNotContain("(Clone)", screens[2]);
    }

    [Fact]
    public void TheSoundButtonPausesAllSoundAndTheChoiceIsKept()
    {
        var game = new Game();
        // The pause has to hold through a return to the menu and into a new free game. SaveNo is
        // needed there because a domino was placed. The domino sound is still logged, but marked
        // paused.
        string[] screens = Game.Screens(game.Run(In(Game.FreeGame, "look SoundButton", "click", "look 0 0 0", "click", "show",
            "look MainMenuButton", "click", "look SaveNo", "click", "wait 1.2", "look FreeMode", "click", "look NewGame", "click", "wait 0.2", "show",
            "look SoundButton", "click", "show")));
        Assert.Contains("sound paused", screens[0].Split('\n')[0]);
        Assert.Contains("sprite sound off", Game.Line(screens[0], "SoundButtonIcon"));
        Assert.Contains("Audio: AudioManager plays domino (paused)", game.Log);
        Assert.Contains("sound paused", screens[1].Split('\n')[0]);
        Assert.Contains("sprite sound off", Game.Line(screens[1], "SoundButtonIcon"));
        Assert.DoesNotContain("sound paused", screens[2].Split('\n')[0]);
        Assert.Contains("sprite sound on", Game.Line(screens[2], "SoundButtonIcon"));
        Assert.Equal("0", game.Pref("sound"));
    }

    [Fact]
    public void TheMainMenuButtonAsksToSaveOnlyWhenThereAreChanges()
    {
        var game = new Game();
        // Screens 0 and 1: with no changes, the main menu button asks only MainMenuYes or No.
        // Screens 2 and 3: after a placement it asks to save, and SaveCancel stays. Screen 4:
        // SaveNo leaves for scene 0 and writes no file. Screen 5: a fresh game goes back through
        // MainMenuYes.
        string[] screens = Game.Screens(game.Run(In(Game.FreeGame, "look MainMenuButton", "click", "show", "look MainMenuNo", "click", "show",
            "look 0 0 0", "click", "look MainMenuButton", "click", "show", "look SaveCancel", "click", "show",
            "look MainMenuButton", "click", "look SaveNo", "click", "wait 1.2", "show",
            "look FreeMode", "click", "look NewGame", "click", "wait 0.2", "look MainMenuButton", "click", "look MainMenuYes", "click", "wait 0.2", "show")));
        Assert.NotNull(Game.Line(screens[0], "MainMenuYes"));
        Assert.Null(Game.Line(screens[1], "MainMenuYes"));
        Assert.NotNull(Game.Line(screens[2], "SaveYes"));
        Assert.Null(Game.Line(screens[3], "SaveYes"));
        Assert.StartsWith("scene 0", screens[4]);
        Assert.Empty(Directory.GetFiles(game.File_("DominoFreeData")));
        Assert.StartsWith("scene 0", screens[5]);
        Assert.NotNull(Game.Line(screens[5], "FreeMode"));
    }

    [Fact]
    public void AGuidedGameShowsItsPatternsGuide()
    {
        var game = new Game();
        string screen = game.Run(In(Game.TutorialSkipped, "look Back", "click", "look GuidedMode", "click", "look Pattern2", "click", "look NewGame", "click", "wait 0.2", "show"));
        Assert.Contains("\"Guide for pattern 2\"", Game.Line(screen, "GuidedImage2"));
        Assert.Null(Game.Line(screen, "GuidedImage1"));
    }
}

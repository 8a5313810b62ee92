/*
 * Drives the start menu through scripted look, click, wait and show commands and checks its
 * panels, the kept preferences and the layout files on disk. Each test starts a fresh Game at the
 * menu and may write saved layouts before running. Several run twice on the same Game, the second
 * run keeping the first's files and preferences. A wait after starting a game lets the load pass
 * through scene 1 to scene 2 before the screen is read.
 */
using System.IO;
using System.Linq;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The shared opening: Free Mode and then Saved Game bring up the saved-layout list, or the Ok
    /// pop-up when there is none.
    /// </summary>
    static readonly string[] SavedLayouts = { "look FreeMode", "click", "look SaveGame", "click" };

    [Fact]
    public void FreeModeShowsTheGameTypePanelAndMakesTheFolder()
    {
        var game = new Game();
        string screen = game.Run("look FreeMode", "click", "show");
        Assert.Contains("text \"Free Mode\"", Game.Line(screen, "FreeLabel"));
        Assert.NotNull(Game.Line(screen, "NewGame"));
        Assert.Null(Game.Line(screen, "GuidedLabel"));
        // The Free Mode button itself should be hidden once its panel is open, and the layout
        // folder should already exist.
        Assert.Null(Game.Line(screen, "FreeMode"));
        Assert.True(Directory.Exists(game.File_("DominoFreeData")));
    }

    [Fact]
    public void GuidedModeChoosesAPatternAndGoesBack()
    {
        var game = new Game();
        string[] screens = Game.Screens(game.Run("look GuidedMode", "click", "show", "look Pattern2", "click", "show",
            "look Back", "click", "show", "look GudedMenuBack", "click", "show"));
        Assert.NotNull(Game.Line(screens[0], "Pattern3"));
        Assert.Contains("text \"Guided Mode\"", Game.Line(screens[1], "GuidedLabel"));
        Assert.NotNull(Game.Line(screens[1], "SaveGame"));
        // The chosen pattern number is kept under the preference key pattrnNom.
        Assert.Equal("2", game.Pref("pattrnNom"));
        Assert.NotNull(Game.Line(screens[2], "Pattern1"));
        Assert.NotNull(Game.Line(screens[3], "GuidedMode"));
    }

    [Fact]
    public void NewGameCountsUpAndLoadsTheGameThroughLoading()
    {
        var game = new Game();
        string screen = game.Run("look FreeMode", "click", "look NewGame", "click", "wait 0.2", "show");
        Assert.StartsWith("scene 2", screen);
        Assert.Equal("1", game.Pref("FreeModeSaveCount"));
        // The two loads must be logged in this order, with only whitespace between them.
        Assert.Matches("Loaded scene 1\\s+Loaded scene 2", game.Log);
    }

    [Fact]
    public void SavedGameWithNothingSavedShowsThePopUpWhoseOkStartsANewGame()
    {
        var game = new Game();
        string[] screens = Game.Screens(game.Run(Game.Commands(SavedLayouts, new[] { "show", "look Ok", "click", "wait 0.2", "show" })));
        Assert.NotNull(Game.Line(screens[0], "Ok"));
        Assert.Null(Game.Line(screens[0], "NewGame"));
        Assert.StartsWith("scene 2", screens[1]);

        var guided = new Game();
        Directory.CreateDirectory(guided.File_("DominoGuidedData"));
        // A guided layout file with an empty Dominos element should not count. Saved Game should
        // still give the Ok pop-up and stay in scene 0.
        File.WriteAllText(guided.File_("DominoGuidedData/GuidedData_1.xml"), "<DominoData><Dominos /></DominoData>");
        string screen = guided.Run("look GuidedMode", "click", "look Pattern1", "click", "look SaveGame", "click", "show");
        Assert.StartsWith("scene 0", screen);
        Assert.NotNull(Game.Line(screen, "Ok"));
    }

    [Fact]
    public void SavedLayoutsAreListedInNumberOrderEightASlide()
    {
        var game = new Game();
        for (int n = 1; n <= 10; n++) game.SavedLayout(n);
        // Ten layouts at eight a slide make two slides, the second holding 10 - 8 = 2. The tests
        // expect layout n's thumbnail as n by n, so 1x1 and 10x10 show which file each picture
        // came from. Pattern_10 coming last shows numeric order, where string order would put
        // FreeData_10 first.
        string[] screens = Game.Screens(game.Run(Game.Commands(SavedLayouts, new[] { "show", "look Next", "click", "show",
            "look Previous", "click", "show", "look BackFromFreeModeSelection", "click", "show", "look SaveGame", "click", "look Next", "click",
            "look BackFromFreeModeSelection", "click", "look Back", "click", "look FreeMode", "click", "look SaveGame", "click", "show" })));
        Assert.Contains("\"1/2\"", Game.Line(screens[0], "SlideText"));
        Assert.Contains("\"Pattern_8\"", Game.Lines(screens[0], "New Text")[7]);
        Assert.Contains("picture 1x1", Game.Lines(screens[0], "ThumbNail")[0]);
        Assert.Contains("\"2/2\"", Game.Line(screens[1], "SlideText"));
        Assert.Equal(2, Game.Lines(screens[1], "New Text").Length);
        Assert.Contains("\"Pattern_10\"", Game.Lines(screens[1], "New Text")[1]);
        Assert.Contains("picture 10x10", Game.Lines(screens[1], "ThumbNail")[1]);
        Assert.Null(Game.Line(screens[1], "Slot3"));
        Assert.Contains("\"1/2\"", Game.Line(screens[2], "SlideText"));
        Assert.NotNull(Game.Line(screens[2], "Slot8"));
        Assert.NotNull(Game.Line(screens[3], "NewGame"));
        Assert.Contains("\"1/2\"", Game.Line(screens[4], "SlideText"));
        Assert.NotNull(Game.Line(screens[4], "Next"));
        Assert.NotNull(Game.Line(screens[4], "Slot8"));
    }

    [Fact]
    public void ASlotOpensTheGameWithItsFile()
    {
        var game = new Game();
        game.Run(Game.TutorialSkipped);
        game.SavedLayout(1, Game.SavedDomino(2, 1, 30, 4));
        string screen = game.Run(Game.Commands(SavedLayouts, new[] { "look Slot1", "click", "wait 0.2", "show" }));
        Assert.StartsWith("scene 2", screen);
        // SavedDomino(2, 1, 30, 4) should come back as Domino4(Clone) at x 2 and z 1, raised to
        // 0.51.
        Assert.Contains("(2.00, 0.51, 1.00)", Game.Line(screen, "Domino4(Clone)"));
    }

    [Fact]
    public void SelectedLayoutsAreDeletedWithTheirThumbnails()
    {
        var game = new Game();
        for (int n = 1; n <= 9; n++) game.SavedLayout(n);
        // Slot1 is clicked on each slide, selecting layouts 1 and 9, and Previous checks that the
        // mark survives a slide change. After YesBtn, 9 - 2 = 7 layouts fit one slide, files 2 to
        // 8 remain, and layout 9's thumbnail goes with its file.
        string[] screens = Game.Screens(game.Run(Game.Commands(SavedLayouts, new[] { "look Select", "click", "look Slot1", "click",
            "look Next", "click", "look Slot1", "click", "look Previous", "click", "show", "look Delete", "click", "show",
            "look NoBtn", "click", "show", "look Delete", "click", "look YesBtn", "click", "show" })));
        Assert.NotNull(Game.Line(screens[0], "SelectMark"));
        // The screen writes the line break as a backslash and n, which Replace turns into a real
        // newline before comparing.
        Assert.Contains("Are you sure you want to delete \n selected 2 patterns?", Game.Line(screens[1], "DeleteText").Replace("\\n", "\n"));
        Assert.Null(Game.Line(screens[2], "YesBtn"));
        Assert.Contains("\"1/1\"", Game.Line(screens[3], "SlideText"));
        Assert.Equal(7, Game.Lines(screens[3], "New Text").Length);
        Assert.Null(Game.Line(screens[3], "SelectMark"));
        Assert.Equal(new[] { "FreeData_2.xml", "FreeData_3.xml", "FreeData_4.xml", "FreeData_5.xml", "FreeData_6.xml", "FreeData_7.xml", "FreeData_8.xml" },
            Directory.GetFiles(game.File_("DominoFreeData")).Select(Path.GetFileName).OrderBy(f => f));
        Assert.False(File.Exists(game.File_("Thumbnails/FreeData_9.png")));
        Assert.True(File.Exists(game.File_("Thumbnails/FreeData_8.png")));
    }

    [Fact]
    public void DeletingWithNothingSelectedOrTheLastLayout()
    {
        var game = new Game();
        game.SavedLayout(1);
        // With nothing selected, Delete should only raise DeleteOK, and Cancel should leave select
        // mode with no mark. Deleting the only layout must empty the folder and turn the list into
        // the Ok pop-up.
        string[] screens = Game.Screens(game.Run(Game.Commands(SavedLayouts, new[] { "look Select", "click", "look Delete", "click", "show",
            "look DeleteOK", "click", "look Slot1", "click", "look Cancel", "click", "show",
            "look Select", "click", "look Slot1", "click", "look Delete", "click", "look YesBtn", "click", "show" })));
        Assert.NotNull(Game.Line(screens[0], "DeleteOK"));
        Assert.Null(Game.Line(screens[1], "DeleteOK"));
        Assert.Null(Game.Line(screens[1], "SelectMark"));
        Assert.NotNull(Game.Line(screens[1], "Select"));
        Assert.NotNull(Game.Line(screens[2], "Ok"));
        Assert.Null(Game.Line(screens[2], "Slot1"));
        Assert.Empty(Directory.GetFiles(game.File_("DominoFreeData")));
    }

    [Fact]
    public void SoundAndMusicToggleAndAreKeptForTheNextLaunch()
    {
        var game = new Game();
        // Sound is clicked three times and Music twice, so Sound ends opposite its start and Music
        // as it began. The kept values should read Sound 1 and Music 0. Across the five clicks,
        // exactly two whole log lines should be button sounds.
        string screen = game.Run("look Music", "click", "look Sound", "click", "look Music", "click", "look Sound", "click", "look Sound", "click", "show");
        Assert.Null(Game.Line(screen, "SoundCheckMark"));
        Assert.NotNull(Game.Line(screen, "MusicCheckMark"));
        Assert.Equal("1", game.Pref("Sound"));
        Assert.Equal("0", game.Pref("Music"));
        Assert.Equal(2, game.Log.Split('\n').Count(l => l == "Audio: UIAudio plays button"));

        // A second run on the same Game stands for the next launch, and the marks must come back
        // as they were left.
        screen = game.Run("show");
        Assert.Null(Game.Line(screen, "SoundCheckMark"));
        Assert.NotNull(Game.Line(screen, "MusicCheckMark"));

        var played = new Game();
        played.Run(Game.Commands(Game.TutorialSkipped, new[] { "look Back", "click", "look Sound", "click", "look FreeMode", "click" }, Game.NewFreeGame, new[] { "look 0 0 0", "click" }));
        // Only the log after the last load of scene 2 is checked, so menu sounds don't count. If
        // scene 2 never loads, LastIndexOf gives -1 and Substring throws, failing the test.
        string inGame = played.Log.Substring(played.Log.LastIndexOf("Loaded scene 2"));
        Assert.Contains("Audio: BackgroundMusic plays background", inGame);
        Assert.DoesNotContain("plays domino", inGame);
    }

    [Fact]
    public void TutorialStartsAFreeNewGameInTutorialModeAndReturnsToTheModePanel()
    {
        var game = new Game();
        game.Run(Game.TutorialSkipped);
        // Skipping the tutorial should return to the mode panel and set both tutorial preferences
        // to 0.
        string[] screens = Game.Screens(game.Run("look Tutorial", "click", "wait 0.2", "show", "look Skip", "click", "look YesSkip", "click", "wait 0.2", "show"));
        Assert.StartsWith("scene 2", screens[0]);
        Assert.Contains("Welcome", Game.Line(screens[0], "TutorialText"));
        Assert.NotNull(Game.Line(screens[1], "FreeMode"));
        Assert.Equal("0", game.Pref("TutorActive"));
        Assert.Equal("0", game.Pref("Tutor"));
    }

    [Fact]
    public void AFirstFreeGameReturnsToTheFreePanelWhoseSavedGameListsTheLayouts()
    {
        var game = new Game();
        game.SavedLayout(1);
        // TutorialSkipped should end on the Free Mode panel, so Saved Game can be clicked at once
        // and list the layout written before the run.
        string screen = game.Run(Game.Commands(Game.TutorialSkipped, new[] { "look SaveGame", "click", "show" }));
        Assert.Contains("\"Pattern_1\"", Game.Line(screen, "New Text"));
        Assert.Null(Game.Line(screen, "Ok"));
    }

    [Fact]
    public void AFirstGuidedGameReturnsToThePatternPanel()
    {
        var game = new Game();
        // A first guided game opens with the tutorial, and skipping it should lead back to the
        // pattern panel, not the main menu.
        string screen = game.Run("look GuidedMode", "click", "look Pattern1", "click", "look NewGame", "click", "wait 0.2",
            "look Skip", "click", "look YesSkip", "click", "wait 0.2", "show");
        Assert.StartsWith("scene 0", screen);
        Assert.NotNull(Game.Line(screen, "Pattern1"));
        Assert.Null(Game.Line(screen, "GuidedMode"));
    }

    [Fact]
    public void TheBackButtonOpensTheExitPopUpAndExitYesQuits()
    {
        var game = new Game();
        // Three shows but two screens: after ExitYes quits, the last show gives nothing.
        string output = game.Run("back", "show", "look ExitNo", "click", "show", "back", "look ExitYes", "click", "show");
        string[] screens = Game.Screens(output);
        Assert.Equal(2, screens.Length);
        Assert.NotNull(Game.Line(screens[0], "ExitYes"));
        Assert.Null(Game.Line(screens[0], "FreeMode"));
        Assert.Null(Game.Line(screens[1], "ExitYes"));
        Assert.NotNull(Game.Line(screens[1], "FreeMode"));
        Assert.Contains("Application.Quit", game.Log);
    }
}

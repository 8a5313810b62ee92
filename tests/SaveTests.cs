/*
 * Drives the game with scripted look, click, swipe and wait commands and checks what saving leaves
 * behind: the layout XML under DominoFreeData or DominoGuidedData, the PNG under Thumbnails, and
 * the screens shown afterwards. Shared command arrays are joined with Game.Commands, so each test
 * reads as one session in order. Saved files are read back with XDocument, and screens are read by
 * position, one per show command. Runs on the same Game instance keep its files, which the resave
 * test relies on.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

public class SaveTests
{
    /// <summary>
    /// Places a domino at the origin, picks Colour3, aims at (2, 0, 1), swipes left once and places
    /// a second domino before saving; the first test expects that one to carry prefabTypes 3, x 2
    /// and rotation y 10.5.
    /// </summary>
    static readonly string[] PlaceTwoAndSave = { "look 0 0 0", "click", "look Colour3", "click", "look 2 0 1", "swipe left", "click", "look SaveButton", "click", "wait 0.1" };
    /// <summary>
    /// The final wait gives the main menu scene time to load after the confirmation.
    /// </summary>
    static readonly string[] BackToMenu = { "look MainMenuButton", "click", "look MainMenuYes", "click", "wait 1.2" };
    static readonly string[] OpenFirstSlot = { "look FreeMode", "click", "look SaveGame", "click", "look Slot1", "click", "wait 0.2" };

    /// <summary>
    /// Returns the Domino children of the root's Dominos element; a missing file throws, and a
    /// missing Dominos element gives a NullReferenceException rather than an empty array.
    /// </summary>
    static XElement[] Dominoes(string path) { return XDocument.Load(path).Root.Element("Dominos").Elements("Domino").ToArray(); }

    [Fact]
    public void SaveWritesTheLayoutAndABlankThumbnail()
    {
        var game = new Game();
        // The three show commands give the screen just after saving, the one three seconds later,
        // and the one after asking for the main menu.
        string[] screens = Game.Screens(game.Run(Game.Commands(Game.FreeGame, PlaceTwoAndSave, new[] { "show", "wait 3", "show", "look MainMenuButton", "click", "show" })));
        // The first free layout is written under the number 2.
        XElement[] saved = Dominoes(game.File_("DominoFreeData/FreeData_2.xml"));
        Assert.Equal(2, saved.Length);
        // Single also fails the test if no domino, or more than one, has prefabTypes 3.
        XElement turned = saved.Single(d => d.Element("prefabTypes").Value == "3");
        Assert.Equal("0", turned.Element("Id").Value);
        // The last argument is a precision, so both values are rounded to three decimal places
        // before comparing.
        Assert.Equal(2, float.Parse(turned.Element("position").Element("x").Value), 3);
        Assert.Equal(10.5, float.Parse(turned.Element("rotation").Element("y").Value), 3);
        byte[] png = File.ReadAllBytes(game.File_("Thumbnails/FreeData_2.png"));
        // The first 24 bytes of the thumbnail must equal this fixed sequence.
        Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 2, 0, 0, 0, 1, 128 }, png.Take(24));
        // In a PNG the last four bytes are the final chunk's CRC, so the four before them are that
        // chunk's type.
        Assert.Equal("IEND", System.Text.Encoding.ASCII.GetString(png, png.Length - 8, 4));
        Assert.Contains("colour RGBA(1.00, 1.00, 1.00, 1.00)", Game.Line(screens[0], "SavedText"));
        // Three seconds later the alpha is 0.17, so the saved notice fades but is still drawn.
        Assert.Contains("colour RGBA(1.00, 1.00, 1.00, 0.17)", Game.Line(screens[1], "SavedText"));
        Assert.NotNull(Game.Line(screens[2], "MainMenuYes"));
        // With the layout just saved, leaving shows only the main menu confirmation and no save
        // prompt, unlike the unsaved case further down.
        Assert.Null(Game.Line(screens[2], "SaveYes"));
    }

    [Fact]
    public void AGuidedSaveWritesItsPatternsFileWithNoThumbnail()
    {
        var game = new Game();
        // Pattern2 is picked in guided mode before the new game starts, and the saved file takes
        // that pattern's number.
        game.Run(Game.Commands(Game.TutorialSkipped, new[] { "look Back", "click", "look GuidedMode", "click", "look Pattern2", "click" }, Game.NewFreeGame, PlaceTwoAndSave));
        Assert.Equal(2, Dominoes(game.File_("DominoGuidedData/GuidedData_2.xml")).Length);
        // A guided save creates no Thumbnails folder at all.
        Assert.False(Directory.Exists(game.File_("Thumbnails")));
    }

    [Fact]
    public void ASavedFreeLayoutIsListedWithItsThumbnailAndOpensAgain()
    {
        var game = new Game();
        // The screens come from just after saving, from the save list, and from after opening the
        // first slot.
        string[] screens = Game.Screens(game.Run(Game.Commands(Game.FreeGame, PlaceTwoAndSave, new[] { "show" }, BackToMenu,
            new[] { "look FreeMode", "click", "look SaveGame", "click", "show", "look Slot1", "click", "wait 0.2", "show" })));
        // The only slot is labelled Pattern_1 although its file is numbered 2.
        Assert.Contains("\"Pattern_1\"", Game.Line(screens[1], "New Text"));
        Assert.Contains("picture 512x384", Game.Line(screens[1], "ThumbNail"));
        // Each domino's whole screen line must be identical before saving and after reopening.
        foreach (string domino in new[] { "Domino0(Clone)", "Domino3(Clone)" })
            Assert.Equal(Game.Line(screens[0], domino), Game.Line(screens[2], domino));
    }

    [Fact]
    public void ResavingAResumedLayoutRewritesItsOwnFiles()
    {
        var game = new Game();
        game.Run(Game.Commands(Game.FreeGame, PlaceTwoAndSave, BackToMenu));
        DateTime before = File.GetLastWriteTimeUtc(game.File_("Thumbnails/FreeData_2.png"));
        // The pause lets the rewrite get a last-write time that can be told apart from this one.
        System.Threading.Thread.Sleep(20);
        // The same Game keeps its files, so this second run reopens the saved layout and adds a
        // third domino at (-2, 0, 0).
        game.Run(Game.Commands(OpenFirstSlot, new[] { "look -2 0 0", "click", "look SaveButton", "click", "wait 0.1" }));
        Assert.Equal(3, Dominoes(game.File_("DominoFreeData/FreeData_2.xml")).Length);
        // Resaving writes to the file it was opened from, so no FreeData_3 appears beside it.
        Assert.Equal(new[] { "FreeData_2.xml" }, Directory.GetFiles(game.File_("DominoFreeData")).Select(Path.GetFileName));
        Assert.Equal(new[] { "FreeData_2.png" }, Directory.GetFiles(game.File_("Thumbnails")).Select(Path.GetFileName));
        Assert.True(File.GetLastWriteTimeUtc(game.File_("Thumbnails/FreeData_2.png")) > before);
    }

    [Fact]
    public void AGuidedPatternResumesItsSaveAndAnUnsavedOneShowsThePopUp()
    {
        var game = new Game();
        string[] guided = { "look Back", "click", "look GuidedMode", "click", "look Pattern1", "click" };
        // Pattern1 is saved and later opened again from the guided list, while Pattern3 is never
        // saved.
        string[] screens = Game.Screens(game.Run(Game.Commands(Game.TutorialSkipped, guided, Game.NewFreeGame, PlaceTwoAndSave, BackToMenu,
            new[] { "look GuidedMode", "click", "look Pattern1", "click", "look SaveGame", "click", "wait 0.2", "show" }, BackToMenu,
            new[] { "look GuidedMode", "click", "look Pattern3", "click", "look SaveGame", "click", "show" })));
        // Opening a saved pattern goes straight to scene 2 with its dominoes in place.
        Assert.StartsWith("scene 2", screens[0]);
        Assert.NotNull(Game.Line(screens[0], "Domino3(Clone)"));
        // An unsaved pattern stays on scene 0 and shows a pop-up with an Ok button.
        Assert.StartsWith("scene 0", screens[1]);
        Assert.NotNull(Game.Line(screens[1], "Ok"));
    }

    [Fact]
    public void TheSavePopUpsYesSavesBeforeTheMenuLoads()
    {
        var game = new Game();
        // Only one domino is placed and nothing is saved, so leaving raises the save prompt.
        string[] screens = Game.Screens(game.Run(Game.Commands(Game.FreeGame, new[] { "look 0 0 0", "click", "look MainMenuButton", "click", "look SaveYes", "click", "show", "wait 1", "show" })));
        // Right after SaveYes the scene is still 2, yet the file and thumbnail are already
        // written.
        Assert.StartsWith("scene 2", screens[0]);
        Assert.Single(Dominoes(game.File_("DominoFreeData/FreeData_2.xml")));
        Assert.True(File.Exists(game.File_("Thumbnails/FreeData_2.png")));
        Assert.StartsWith("scene 0", screens[1]);
    }

    [Fact]
    public void NewFreeGamesSaveUnderTheNextNumbers()
    {
        var game = new Game();
        string screen = game.Run(Game.Commands(Game.FreeGame, PlaceTwoAndSave, BackToMenu, new[] { "look FreeMode", "click" }, Game.NewFreeGame, PlaceTwoAndSave, BackToMenu,
            new[] { "look FreeMode", "click", "look SaveGame", "click", "show" }));
        // GetFiles gives no set order, so the names are sorted before comparing.
        Assert.Equal(new[] { "FreeData_2.xml", "FreeData_3.xml" }, Directory.GetFiles(game.File_("DominoFreeData")).Select(Path.GetFileName).OrderBy(f => f));
        // The save list shows one entry per saved layout.
        Assert.Equal(2, Game.Lines(screen, "New Text").Length);
    }
}

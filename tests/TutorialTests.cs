/*
 * Plays through the tutorial that a first new free game starts, and its skip path, reading each
 * show's screen by position. The long run steps through every prompt from welcome to end, then
 * checks that the following new game opens in Building Mode with no tutorial. The skip test covers
 * the confirmation, the cancel path and the stored TutorCount preference.
 */
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// Returns null when the screen has no TutorialText line, which the last checks on s[14] rely
    /// on.
    /// </summary>
    static string Text(string screen) { return Game.Line(screen, "TutorialText"); }

    [Fact]
    public void TheWholeTutorialRunsToTheEndAndTheNextGameIsForBuilding()
    {
        var game = new Game();
        // Fifteen show commands give s[0] to s[14]; a wait follows each scene change so the next
        // screen has loaded.
        string[] s = Game.Screens(game.Run("look FreeMode", "click", "look NewGame", "click", "wait 0.2", "show",
            "look Next", "click", "wait 0.1", "look Circle2", "click", "show",
            "look Next", "click", "show", "look DeleteButton", "click", "show", "look Domino0(Clone)", "click", "show",
            "look DeleteButton", "click", "show", "look 0 0 0", "swipe left 1", "show",
            "look Next", "click", "look 0 0 0", "swipe up", "show", "look Next", "click", "tilt 40", "wait 1", "tilt 0", "show",
            "look Next", "click", "show", "look PlayButton", "click", "show", "look PatternDomino3", "click", "show",
            "look Next", "click", "look PlayButton", "click", "show", "wait 1.5", "show",
            "look NewGame", "click", "wait 0.2", "show"));
        Assert.Contains("Welcome to Domino VR!", Text(s[0]));
        Assert.NotNull(Game.Line(s[0], "Next"));
        Assert.NotNull(Game.Line(s[0], "Skip"));
        // At the welcome step Play is hidden, its icon is grey and the pattern dominoes have no
        // colliders.
        Assert.Null(Game.Line(s[0], "PlayButton"));
        Assert.Contains("colour RGBA(0.50, 0.50, 0.50, 1.00)", Game.Line(s[0], "PlayButtonIcon"));
        Assert.Contains("collider off", Game.Line(s[0], "PatternDomino1"));
        Assert.Contains("Good job!", Text(s[1]));
        Assert.NotNull(Game.Line(s[1], "Domino0(Clone)"));
        Assert.Contains("Click on Delete to enter Delete Mode.", Text(s[2]));
        Assert.NotNull(Game.Line(s[2], "DeleteButton"));
        Assert.Contains("Now point to any Domino", Text(s[3]));
        Assert.Contains("Try deleting a few Domino", Text(s[4]));
        // Clicking the domino in delete mode removes it.
        Assert.Null(Game.Line(s[4], "Domino0(Clone)"));
        Assert.Contains("Swipe left/right", Text(s[5]));
        // After aiming at the origin and swiping left with argument 1, the ghost is turned to y
        // 40.
        Assert.Contains("rot (0.00, 40.00, 0.00)", Game.Line(s[6], "Ghost"));
        Assert.Contains("Swipe up and down to move.", Text(s[7]));
        // After the swipe up the camera sits at (0, 1.70, -3.10), and tilting moves it away.
        Assert.Contains("camera (0.00, 1.70, -3.10)", s[7]);
        Assert.Contains("Tilt the Head", Text(s[8]));
        Assert.DoesNotContain("camera (0.00, 1.70, -3.10)", s[8]);
        Assert.Contains("click on Play", Text(s[9]));
        Assert.Contains("Click to push the Domino.", Text(s[10]));
        // Pressing Play turns gravity on for the pattern dominoes, and clicking one gives it a
        // non-zero force.
        Assert.Contains("gravity True", Game.Line(s[10], "PatternDomino3"));
        Assert.DoesNotContain("force (0.00, 0.00, 0.00)", Game.Line(s[11], "PatternDomino3"));
        Assert.NotNull(Game.Line(s[11], "Next"));
        Assert.Contains("The Tutorial is over.", Text(s[12]));
        // After the last Play and a 1.5 second wait, the tutorial returns to the main menu.
        Assert.StartsWith("scene 0", s[13]);
        Assert.Contains("\"Free Mode\"", Game.Line(s[13], "FreeLabel"));
        Assert.Null(Text(s[14]));
        Assert.Null(Game.Line(s[14], "Skip"));
        Assert.Contains("\"Building Mode\"", Game.Line(s[14], "ModeText"));
    }

    [Fact]
    public void SkippingAsksFirstThenEndsTheTutorial()
    {
        var game = new Game();
        string[] s = Game.Screens(game.Run("look FreeMode", "click", "look NewGame", "click", "wait 0.2", "look Skip", "click", "show",
            "look NoSkip", "click", "show", "look Skip", "click", "look YesSkip", "click", "wait 0.2", "show"));
        // Skip first asks for confirmation, and NoSkip closes the question while keeping the
        // tutorial text.
        Assert.NotNull(Game.Line(s[0], "YesSkip"));
        Assert.Null(Game.Line(s[1], "YesSkip"));
        Assert.NotNull(Text(s[1]));
        Assert.StartsWith("scene 0", s[2]);
        Assert.NotNull(Game.Line(s[2], "NewGame"));
        // Skipping stores the tutorial count as 1.
        Assert.Equal("1", game.Pref("TutorCount"));
    }
}

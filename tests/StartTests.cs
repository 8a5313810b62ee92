/*
 * Checks that a fresh game opens on scene 0 with the mode, tutorial and audio buttons present.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void TheGameStartsOnTheMainMenu()
    {
        var game = new Game();
        // A single show with no other input captures the first screen.
        string screen = game.Run("show");
        Assert.StartsWith("scene 0", screen);
        foreach (string button in new[] { "FreeMode", "GuidedMode", "Tutorial", "Sound", "Music" })
            Assert.NotNull(Game.Line(screen, button));
    }
}

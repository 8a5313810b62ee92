using System.IO;
using System.Linq;
using Xunit;

public class GameTests
{
    static readonly string[] FreeGame = Game.Commands(Game.TutorialSkipped, Game.NewFreeGame);

    static string[] In(string[] start, params string[] commands) { return Game.Commands(start, commands); }

    [Fact]
    public void TheBackButtonInTheGameOpensItsExitPopUpAndExitYesQuits()
    {
        var game = new Game();
        string[] screens = Game.Screens(game.Run(In(FreeGame, "back", "show", "look ExitNo", "click", "show", "back", "look ExitYes", "click", "show")));
        Assert.Equal(2, screens.Length);
        Assert.NotNull(Game.Line(screens[0], "ExitYes"));
        Assert.Null(Game.Line(screens[1], "ExitYes"));
        Assert.Contains("Application.Quit will work in App only.\nApplication.Quit", game.Log);
    }
}

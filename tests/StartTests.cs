using Xunit;

/// <summary>
/// Shares the game with the other "game" classes.
/// </summary>
[Collection("game")]
public class StartTests
{
    readonly Game game;
    public StartTests(Game game) { this.game = game; }

    // Through the start, as a player: a quick game from the main menu, Jeremie's first pages,
    // the terminal, then a command typed at the console, whose answer shows on the screen.
    [Fact]
    public void FromTheMenuAGameStartsAndATypedCommandIsAnswered()
    {
        // startScreen holds all that was shown from the menu to the first command answered,
        // "superscan".
        string screen = game.startScreen;
        Assert.Contains("[line2] Quick game_", screen);
        Assert.Contains("[txtf] Command console", screen);
        Assert.Contains("[dernierecmd] superscan", screen);
        Assert.Contains("superscan : procedure started", screen);
    }
}

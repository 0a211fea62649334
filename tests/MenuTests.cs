using Xunit;

/// <summary>
/// Shares the game with the other "game" classes.
/// </summary>
[Collection("game")]
public class MenuTests
{
    readonly Game game;
    public MenuTests(Game game) { this.game = game; }

    // Clicking a ButtonLine of MenuBase changes its mode: the options' lines replace the main
    // menu's, and Back brings the main menu's back before the quick game starts.
    [Fact]
    public void ClickingOptionsShowsTheOptionsAndBackTheMainMenu()
    {
        string screen = game.startScreen;
        // startScreen records the screens in order, so the indexes order the steps: the main
        // menu's Options, the options, Back, the main menu again, then the console.
        int options = screen.IndexOf("[line22] Back_");
        Assert.True(options > screen.IndexOf("[line3] Options_"), screen);
        Assert.Contains("[line0] Graphics quality: ", screen);
        Assert.Contains("[line5] Difficulty: Normal_", screen);
        // Searched from Back on, so it finds the main menu shown again.
        int back = screen.IndexOf("[line3] Options_", options);
        Assert.True(back > options, screen);
        Assert.True(screen.IndexOf("[txtf] Command console") > back, screen);
    }

    // At launch the menu reads the preferences an earlier run saved (the test game's motion
    // blur on) instead of saving the defaults over them.
    [Fact]
    public void TheMenuReadsTheSavedPreferencesAtLaunch()
    {
        Assert.Contains("[line1] Motion blur: Yes_", game.startScreen);
    }
}

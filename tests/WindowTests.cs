using Xunit;

/// <summary>
/// Shares the game with the other "game" classes.
/// </summary>
[Collection("game")]
public class WindowTests
{
    readonly Game game;
    public WindowTests(Game game) { this.game = game; }

    // A window opens through ActionsF when its command is typed, shows its title, and closes
    // when the command is typed again.
    [Fact]
    public void TypingAWindowsCommandOpensItThenClosesIt()
    {
        game.Close(ActionsF.scanners);
        Assert.False(ActionsF.scanners.isOpen());

        string screen = game.Type("scanners");
        Assert.True(ActionsF.scanners.isOpen(true));
        Assert.True(ActionsF.scanners.isVisible());
        Assert.Contains("[txtf] Scanners", screen);

        game.Type("scanners");
        Assert.False(ActionsF.scanners.isOpen());
        // Closed, the window's etat goes back to 0.
        Assert.Equal(0u, ActionsF.scanners.etat);
    }

    // A window opened with execution(true) says when it is already open; without the debug
    // mode its command is refused as unknown and it stays closed.
    [Fact]
    public void AWindowAlreadyOpenSaysSoAndADebugWindowNeedsTheDebugMode()
    {
        try
        {
            // Set inside try so that finally turns the debug mode off whatever happens.
            VarG.debug = false;
            string screen = game.Type("debug");
            Assert.False(ActionsF.debug.isOpen());
            Assert.StartsWith("- Unknown command\n", game.Said);
            Assert.DoesNotContain("Debug", screen);

            VarG.debug = true;
            screen = game.Type("debug");
            Assert.True(ActionsF.debug.isOpen());
            Assert.Contains("[txtf] Debug", screen);
            // The first opening does not say that the window is already open.
            Assert.DoesNotContain("already open", screen);

            screen = game.Type("debug");
            Assert.True(ActionsF.debug.isOpen());
            // OtherCommands answers first, then ActionsCommandes, which does not know "debug".
            Assert.StartsWith("- Unknown command\n- Debug already open\n", game.Said);
        }
        finally
        {
            VarG.debug = false;
            game.Close(ActionsF.debug);
        }
    }

    // A window's frame: on its top bar, the left buttons minimise it and restore it, reduce
    // its size and enlarge it back; the cross closes it, once when minimised.
    [Fact]
    public void AWindowsFrameButtonsMinimiseResizeAndCloseIt()
    {
        game.Close(ActionsF.scanners);
        game.Type("scanners");
        Assert.True(ActionsF.scanners.isOpen(true));

        // bhg_btn01 minimises and restores, bhg_btn02 reduces and enlarges, bhd_btn02 is the
        // cross.
        game.Type("<click Fenetre_scanners/barreh/bhg_btn01>");
        Assert.True(ActionsF.scanners.isMinimized());
        game.Type("<click Fenetre_scanners/barreh/bhg_btn01>");
        Assert.False(ActionsF.scanners.isMinimized());
        game.Type("<click Fenetre_scanners/barreh/bhg_btn02>");
        Assert.True(ActionsF.scanners.isTailleReduite());
        game.Type("<click Fenetre_scanners/barreh/bhg_btn02>");
        Assert.False(ActionsF.scanners.isTailleReduite());

        game.Type("<click Fenetre_scanners/barreh/bhd_btn02>");
        Assert.False(ActionsF.scanners.isOpen());
        Assert.Equal(0u, ActionsF.scanners.etat);

        // Minimised, the cross closes it once: the CD drive tells once, above its loading, that it
        // deactivates.
        game.Close(ActionsF.lecteurCD);
        game.Type("cdprog");
        // Minimised, then closed with the cross, in one Type.
        game.Type("<click Fenetre_lecteur cd/barreh/bhg_btn01>", "<click Fenetre_lecteur cd/barreh/bhd_btn02>");
        Assert.False(ActionsF.lecteurCD.isOpen());
        // The third line, index 2, still holds the loading text, so the closing added no more than
        // one line above it.
        Assert.Contains("LOADING CD PROGRAMS LOADER", ActionsF.lecteurCD.graph.cdText.text.Split('\n')[2]);
    }
}

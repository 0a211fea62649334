using Xunit;

[Collection("game")]
public class FlowTests
{
    readonly Game game;
    public FlowTests(Game game) { this.game = game; }

    // "virt" opens the transition window, whose opening starts the transition procedure;
    // while it runs, "transf" is refused and a second start does nothing; closing ends it.
    [Fact]
    public void AProcedureStartedByACommandRefusesAnotherWhileItRuns()
    {
        game.Close(ActionsF.transition);
        Procedure transition = GameScene.gProcedures.transition;
        Assert.False(transition.isActivated());

        string screen = game.Type("virt");
        Assert.True(ActionsF.transition.isOpen(true));
        Assert.True(transition.isActivated());
        Assert.Contains("- transition : procedure started", screen);

        game.Type("transf");
        // Said has the latest message first, so StartsWith checks the answer to transf.
        Assert.StartsWith("- procedure unavailable - transition : procedure in progress\n", game.Said);
        Assert.False(GameScene.gProcedures.transf.isActivated());

        // A second start while the procedure runs leaves it running and is refused.
        transition.initialiser();
        Assert.True(transition.isActivated());
        Assert.StartsWith("- procedure unavailable", game.Said);

        game.Close(ActionsF.transition);
        Assert.False(transition.isActivated());
    }

    // A warrior is transferred, scanned and virtualised at a tower by the typed procedures,
    // each step waiting for the game as a player would.
    [Fact]
    public void AWarriorIsTransferredScannedAndVirtualised()
    {
        LyokoGuerrier aelita = LyokoGuerrier.getByName("aelita");
        Assert.False(aelita.isVirt());
        game.Play(10f, "transf");
        game.Play(2f, "aelita.transf");
        // the cards are dealt one after the other (each card's clip calls the next): the fifth
        // follows the fourth
        BarreTransfert.cartes[3].callNextCard();
        // Calling the fourth card's next card by hand must deal the fifth.
        Assert.True(BarreTransfert.cartes[4].gameObject.activeSelf);
        game.Play(10f, "link");
        game.Play(10f, "aelita.scan");
        // The tower number counts from 1.
        string screen = game.Play(10f, "virt.montagne.1", "virt.exe");
        Assert.Contains("virt : procedure completed", screen);
        Assert.True(aelita.isVirt());
        Assert.Same(Territoire.getByName("montagne"), aelita.getGuide().getTerritoire());
    }
}

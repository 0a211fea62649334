using Xunit;

[Collection("game")]
public class FlowTests
{
    readonly Game game;
    public FlowTests(Game game) { this.game = game; }

    // (5) "virt" opens the transition window, whose opening starts the transition procedure;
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
        Assert.StartsWith("- procedure unavailable - transition : procedure in progress\n", game.Said);
        Assert.False(GameScene.gProcedures.transf.isActivated());

        transition.initialiser();
        Assert.True(transition.isActivated());
        Assert.StartsWith("- procedure unavailable", game.Said);

        game.Close(ActionsF.transition);
        Assert.False(transition.isActivated());
    }
}

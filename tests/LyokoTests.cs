using Xunit;

[Collection("game")]
public class LyokoTests
{
    readonly Game game;
    public LyokoTests(Game game) { this.game = game; }

    // (4) A sector named in a command is found by its name (Territoire.getByName) and shown;
    // an unknown name is refused as an unknown command and changes nothing.
    [Fact]
    public void ASectorIsFoundByNameAndAnUnknownNameIsRefused()
    {
        game.Close(ActionsF.transition);
        game.Type("virt");
        Assert.Equal("montagne", Territoire.getByName("montagne").Nom);

        game.Type("sector.montagne");
        Assert.Same(Territoire.getByName("montagne"), ActionsF.transition.sectorDisplayed);
        Assert.StartsWith("- transition : procedure started\n", game.Said);

        game.Type("sector.nowhere");
        Assert.StartsWith("- Unknown command\n", game.Said);
        Assert.Same(Territoire.getByName("montagne"), ActionsF.transition.sectorDisplayed);

        game.Close(ActionsF.transition);
    }
}

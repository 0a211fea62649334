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

    // (4) XANA activates a tower (the debug command "attaque") and the automatic superscan shows it;
    // a second activation is refused while XANA holds one.
    [Fact]
    public void XanaActivatesATowerAndTheSuperscanFindsIt()
    {
        try
        {
            VarG.debug = true;
            Assert.False(Camps.xana.hasTourActive());
            game.Type("attaque");
            Assert.True(Camps.xana.hasTourActive());
            int active = Tour.returnActive("xana");
            Assert.Equal(Tour.getByID(1).ID_universel, active);

            Camps.xana.activerTour(2, true);
            Assert.Equal(active, Tour.returnActive("xana"));
            Assert.Equal("lyoko", Tour.getByID(2).activation);

            game.Play(5f);
            Assert.Equal(active, ActionsF.superscan.IDUniv_tour_aff);
        }
        finally
        {
            VarG.debug = false;
            game.Close(ActionsF.superscan);
        }
    }
}

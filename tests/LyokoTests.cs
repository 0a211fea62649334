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

    // (4) XANA activates a random tower 5 s after the command "xana": the automatic superscan
    // shows it on its 3-D tower with the health bar full, and XANA's monsters guard it.
    [Fact]
    public void XanaActivatesATowerTheSuperscanShowsItAndMonstersGuardIt()
    {
        try
        {
            Assert.False(Camps.xana.hasTourActive());
            game.Play(6f, "xana");
            int active = Tour.returnActive("xana");
            Assert.NotEqual(-1, active);
            Assert.Equal(active, ActionsF.superscan.IDUniv_tour_aff);
            Assert.Equal(Camps.xana.towerColorSuperscan, ActionsF.superscan.graph.Tour3D.newCC);
            Assert.Equal("100%", ActionsF.superscan.graph.tauxHP.text);
            Assert.Contains(LyokoGuide.liste, lg => lg.camp == CampEnum.xana && lg.defendreTourIDuniv == active);
        }
        finally
        {
            game.Close(ActionsF.superscan);
        }
    }
}

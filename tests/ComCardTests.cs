using UnityEngine;
using Xunit;

[Collection("game")]
public class ComCardTests
{
    const string Card = "FComCard_ulrich/FComCartePrefab(Clone)/";

    readonly Game game;
    public ComCardTests(Game game) { this.game = game; }

    // (5) A warrior virtualised at a tower lands by it; on his com card, Locations then Tower 10
    // sends him walking there, and by the tower Actions offers to enter it, which he does.
    [Fact]
    public void AComCardSendsAWarriorToATowerThatHeThenEnters()
    {
        game.Calm();
        game.Close(ActionsF.transition);
        game.Play(10f, "transf");
        game.Play(10f, "ulrich.transf", "link");
        game.Play(10f, "ulrich.scan");
        game.Play(10f, "virt.banquise.2", "virt.exe");
        LyokoGuide ulrich = LyokoGuerrier.getByName("ulrich").getGuide();
        Territoire banquise = Territoire.getByName("banquise");
        Tour tour10 = banquise.listeTours[9];
        Assert.True(Vector3.Distance(ulrich.transform.position, banquise.listeTours[1].transform.position) < 25f);
        float away = Vector3.Distance(ulrich.transform.position, tour10.transform.position);

        game.Play(5f, "vmap.ulrich", "<click " + Card + "menuPrincipal/btn0/btn>", "<click " + Card + "menuSecondaireD/btn9/btn>");
        Assert.Same(tour10, ulrich.objectif);
        Assert.True(Vector3.Distance(ulrich.transform.position, tour10.transform.position) < away - 5f);

        game.Play(40f);
        string screen = game.Play(2f, "<click " + Card + "menuPrincipal/btn5/btn>");
        Assert.Contains("Enter the tower", screen);
        game.Play(10f, "<click " + Card + "menuSecondaire/btn0/btn>");
        Assert.True(ulrich.InTour);
        Assert.Equal(tour10.ID_universel, ulrich.id_UNIV_tourEntrable);
    }
}

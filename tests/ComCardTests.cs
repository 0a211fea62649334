using UnityEngine;
using Xunit;

[Collection("game")]
public class ComCardTests
{
    const string Card = "FComCard_ulrich/FComCartePrefab(Clone)/";

    readonly Game game;
    public ComCardTests(Game game) { this.game = game; }

    // A warrior virtualised at a tower lands by it; on his com card, Locations then Tower 10
    // sends him walking there, and by the tower Actions offers to enter it, which he does.
    [Fact]
    public void AComCardSendsAWarriorToATowerThatHeThenEnters()
    {
        game.Virtualise("ulrich", "banquise.2");
        LyokoGuide ulrich = LyokoGuerrier.getByName("ulrich").getGuide();
        Territoire banquise = Territoire.getByName("banquise");
        // The list counts from 0: listeTours[9] is tower 10, as "banquise.2" is listeTours[1].
        Tour tour10 = banquise.listeTours[9];
        Assert.True(Vector3.Distance(ulrich.transform.position, banquise.listeTours[1].transform.position) < 25f);
        float away = Vector3.Distance(ulrich.transform.position, tour10.transform.position);

        game.Play(5f, "vmap.ulrich", "<click " + Card + "menuPrincipal/btn0/btn>", "<click " + Card + "menuSecondaireD/btn9/btn>");
        Assert.Same(tour10, ulrich.objectif);
        // He must be at least 5 units nearer after 5 seconds, that is, walking to it.
        Assert.True(Vector3.Distance(ulrich.transform.position, tour10.transform.position) < away - 5f);

        // The 40 seconds bring him to the tower, where Actions offers to enter it.
        game.Play(40f);
        string screen = game.Play(2f, "<click " + Card + "menuPrincipal/btn5/btn>");
        Assert.Contains("Enter the tower", screen);
        game.Play(10f, "<click " + Card + "menuSecondaire/btn0/btn>");
        Assert.True(ulrich.InTour);
        Assert.Equal(tour10.ID_universel, ulrich.id_UNIV_tourEntrable);
    }

    // Aelita, virtualised by a tower, enters it from her com card; XANA takes that tower (the
    // debug command attaque) while she is inside, and her Code: LYOKO deactivates it and says who did.
    [Fact]
    public void AelitaDeactivatesXanasTowerWithCodeLyoko()
    {
        const string Aelita = "FComCard_aelita/FComCartePrefab(Clone)/";
        Tour tour = Tour.getByID(1);
        // ID_de_secteur counts from 0 and the command's tower number from 1, hence the + 1.
        game.Virtualise("aelita", tour.getTerritoire().Nom + "." + (tour.ID_de_secteur + 1));
        string screen = game.Play(10f, "<click " + Aelita + "menuPrincipal/btn5/btn>", "<click " + Aelita + "menuSecondaire/btn0/btn>");
        Assert.True(LyokoGuerrier.getByName("aelita").getGuide().InTour);
        Assert.Contains("[txt] Code: LYOKO", screen);
        try
        {
            VarG.debug = true;
            game.Play(2f, "attaque");
            Assert.True(tour.isActivatedBy("xana"));

            // The button to click depends on tour.passage: btn2 when it is true, btn1 otherwise.
            string said = game.Answer(10f, "<click " + Aelita + "menuSecondaire/btn" + (tour.passage ? 2 : 1) + "/btn>");
            Assert.Contains("- aelita has deactivated the tower\n", said);
            Assert.False(tour.isActivatedBy("xana"));
        }
        finally
        {
            game.Calm();
        }
    }
}

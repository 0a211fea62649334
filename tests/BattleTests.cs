using Xunit;

[Collection("game")]
public class BattleTests
{
    readonly Game game;
    public BattleTests(Game game) { this.game = game; }

    const string Card = "FComCard_odd/FComCartePrefab(Clone)/";

    // A monster meets a warrior (the debug commands put both at the ice sector's tower 2) and a
    // battle starts; the console names whose turn it is, and on the warrior's turn the player clicks
    // an attack, then a target, on the com card: the turn is played with that attack (the computer
    // would play the first) on that target.
    [Fact]
    public void APlayerPlaysABattleTurnByClicksOnTheComCard()
    {
        game.Calm();
        try
        {
            LyokoGuide odd = TurnOf("odd", "b", "a");
            BattleGuide monster = odd.getCurrentBattle().battleG_potentialEnemyTarget[0];
            int pv = monster.PV;

            // btn1 of the main menu is the second attack (attaquesListe[1]) and btn0 of the second
            // menu the first target, the monster read above.
            string screen = game.Play(3f, "<click " + Card + "menuPrincipal/btn1/btn>", "<click " + Card + "menuSecondaire/btn0/btn>");
            Assert.Contains("[TXT] " + RefLyokoLife.get("odd").attaquesListe[1] + "\n", screen);
            // The hit may kill the monster, so it is enough that its PV dropped or that it is
            // gone.
            Assert.True(monster.PV < pv || !monster.doExists());
        }
        finally
        {
            // The battle is ended here whatever the test did, so that the tests after it do not
            // start on Lyoko mid-battle.
            game.Play(3f, "killxana", "killodd");
            VarG.debug = false;
        }
    }

    // On Yumi's turn against a kankrelat and a krabe, the player picks the powerful attack and
    // lets the turn's time run out: the computer plays it on the most powerful enemy, the krabe.
    [Fact]
    public void APowerfulAttackLeftToTheComputerHitsTheMostPowerfulEnemy()
    {
        game.Calm();
        try
        {
            LyokoGuide yumi = TurnOf("yumi", "yumi", "cy");
            BattleGuide krabe = yumi.getCurrentBattle().battleG_potentialEnemyTarget.Find(bg => bg.nom == "krabe");
            int pv = krabe.PV;

            // The 15 seconds run past the turn's time, so the computer is the one that plays the
            // chosen attack.
            game.Play(15f, "<click FComCard_yumi/FComCartePrefab(Clone)/menuPrincipal/btn1/btn>");
            Assert.True(krabe.PV < pv || !krabe.doExists());
        }
        finally
        {
            game.Calm();
            game.Play(5f);
        }
    }

    // The debug lines put the warrior and monsters together and a battle starts; waits for the
    // warrior's turn, which the console names. The monsters may all play first: a battle window used
    // before starts with the side that played last in it.
    LyokoGuide TurnOf(string warrior, params string[] lines)
    {
        VarG.debug = true;
        game.Play(3f, lines);
        LyokoGuide guide = LyokoGuerrier.getByName(warrior).getGuide();
        Assert.True(guide.en_combatEnCours);
        // Waits 60 steps of half a second at most, 30 seconds of game time.
        for (int i = 0; i < 60 && guide.attendsBattleTurn; i++)
        {
            game.Play(0.5f);
        }
        // The console capitalises the name: "odd" is awaited as "- Turn of Odd".
        Assert.StartsWith("- Turn of " + char.ToUpper(warrior[0]) + warrior.Substring(1) + "\n", game.Said);
        return guide;
    }

    // Two battles at once (Yumi's in the mountain, then Odd's in the ice sector): a monster that
    // appears in the zone of the second joins it.
    [Fact]
    public void AMonsterInTheZoneOfTheSecondBattleJoinsIt()
    {
        game.Calm();
        try
        {
            VarG.debug = true;
            game.Play(3f, "yumi", "cy");
            game.Play(3f, "b", "a");
            LyokoGuide odd = LyokoGuerrier.getByName("odd").getGuide();
            Assert.True(LyokoGuerrier.getByName("yumi").getGuide().en_combatEnCours && odd.en_combatEnCours);
            game.Play(3f, "a");
            // Only XANA's guides that are not recyclable and are in Odd's sector must share his
            // battle.
            Assert.All(LyokoGuide.liste.FindAll(lg => !lg.recyclable && lg.camp == CampEnum.xana && lg.getTerritoire() == odd.getTerritoire()),
                lg => Assert.Same(odd.getCurrentBattle(), lg.getCurrentBattle()));
        }
        finally
        {
            game.Calm();
            game.Play(5f);
        }
    }
}

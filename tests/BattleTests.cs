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
            VarG.debug = true;
            game.Play(3f, "b", "a");
            LyokoGuide odd = LyokoGuerrier.getByName("odd").getGuide();
            Assert.True(odd.en_combatEnCours);
            for (int i = 0; i < 20 && odd.attendsBattleTurn; i++)
            {
                game.Play(0.5f);
            }
            Assert.StartsWith("- Turn of Odd\n", game.Said);
            BattleGuide monster = odd.getCurrentBattle().battleG_potentialEnemyTarget[0];
            int pv = monster.PV;

            string screen = game.Play(3f, "<click " + Card + "menuPrincipal/btn1/btn>", "<click " + Card + "menuSecondaire/btn0/btn>");
            Assert.Contains("[TXT] " + RefLyokoLife.get("odd").attaquesListe[1] + "\n", screen);
            Assert.True(monster.PV < pv || !monster.doExists());
        }
        finally
        {
            game.Play(3f, "killxana", "killodd");
            VarG.debug = false;
        }
    }
}

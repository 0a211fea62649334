using Xunit;

// The console and the devirtualisation.
[Collection("game")]
public class ConsoleAndDevirtualisationTests
{
    readonly Game game;
    public ConsoleAndDevirtualisationTests(Game game) { this.game = game; }

    // A typed easter egg gets its reply and a mistyped command is unknown; <UpArrow> brings the
    // last command back into the console's input, and again the one before, which Enter runs again.
    [Fact]
    public void TheConsoleAnswersKeepsItsHistoryAndRefusesAnUnknownCommand()
    {
        // Answer gives only the messages added by these lines.
        Assert.Contains("- don't ever blink, blink and you're dead\n", game.Answer("dontblink"));
        Assert.Contains("- Unknown command\n", game.Answer("blinkk"));
        game.Play(1f, "<UpArrow>");
        // The first <UpArrow> brings back the latest command.
        Assert.Equal("blinkk", ActionsF.commandes.graph.commandes.text);
        game.Play(1f, "<UpArrow>");
        Assert.Equal("dontblink", ActionsF.commandes.graph.commandes.text);
        Assert.Contains("- don't ever blink, blink and you're dead\n", game.Answer("<Return>"));
        // A command run from the input leaves the input empty.
        Assert.Equal(string.Empty, ActionsF.commandes.graph.commandes.text);
    }

    // Ulrich, virtualised, is put on the devirtualisation (asked with its window closed, it is
    // refused) and devirt.exe brings him back from Lyoko.
    [Fact]
    public void AWarriorVirtualisedIsDevirtualised()
    {
        LyokoGuerrier ulrich = LyokoGuerrier.getByName("ulrich");
        game.Virtualise("ulrich");

        // With the transition window closed, ulrich.devirt must be refused and leave him
        // virtualised.
        game.Close(ActionsF.transition);
        Assert.Contains("- transition : procedure not started\n", game.Answer("ulrich.devirt"));
        Assert.True(ulrich.isVirt());
        // devirt opens the window; ulrich.devirt then puts him in devirtliste, which devirt.exe
        // runs.
        game.Play(3f, "devirt");
        game.Play(3f, "ulrich.devirt");
        Assert.Contains("ulrich", VarG.devirtliste);
        game.Play(5f, "devirt.exe");
        Assert.False(ulrich.isVirt());
        Assert.False(ulrich.isInDevirt());
        game.Close(ActionsF.transition);
    }
}

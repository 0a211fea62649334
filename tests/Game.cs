using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One game for every test, started as a player starts it through the start: the menu's options
// and back, a quick game, Jeremie's first pages, the terminal, a command. Then lines are typed (or keys
// pressed, objects clicked) by the start's own Player, with game time stepped without waiting,
// and the screen's texts are printed by the start's ScreenPrinter.
public class Game
{
    /// <summary>
    /// One step is 1/30 of a second of game time.
    /// </summary>
    const float Frame = 1f / 30f;

    public readonly string startScreen;
    readonly StringWriter output = new StringWriter();
    readonly ScreenPrinter screen;
    float played;
    // The game made last: the leaving test, run after the others, plays on in it.
    public static Game Last;

    public Game()
    {
        // Resets the player loop before the program starts, so the game's systems are started
        // anew.
        PlayerLoop.Reset();
        // The game keeps its preferences under the documents folder: a fresh one for the tests, not
        // the machine's, holding what an earlier run saved (motion blur on) for the menu to read, and
        // XANA's initiative off, so that it takes no tower by itself in the middle of a test.
        string docs = Path.Combine(Path.GetTempPath(), "ifscl-tests-" + System.Guid.NewGuid());
        // The folder holds the game's version number, so the preferences are found whatever the
        // version.
        string xml = Path.Combine(docs, "RalveVex", "IFSCL" + VarG.numeroversion, "XML");
        Directory.CreateDirectory(xml);
        File.WriteAllText(Path.Combine(xml, "preferences.xml"),
            "<Contenu><Content><Config><motionBlur>1</motionBlur><xanaInitiativeLevel>0</xanaInitiativeLevel></Config></Content></Contenu>");
        // Points the documents folder the game reads at the fresh folder.
        System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", docs);
        var start = new StringWriter();
        Program.Run(new StringReader(string.Join("\n",
            "<click line3>",
            "<click line22>",
            "<click line2>",
            "<click confirmButton>",
            "<click confirmButton>",
            "<click confirmButton>",
            "<click terminal>",
            "superscan")), start, false);
        // The start's print is kept apart; what Play returns begins after it.
        startScreen = start.ToString();
        screen = new ScreenPrinter(output);
        screen.Print(0, true);
        // superscan was the start's command; it is closed so tests start without it.
        Close(ActionsF.superscan);
        Last = this;
    }

    // Plays the lines one after the other as the start's player does, then lets the game run on
    // for runOn seconds; returns what the screen printed meanwhile.
    public string Play(float runOn, params string[] lines)
    {
        // Only what is printed from here on is returned.
        int from = output.GetStringBuilder().Length;
        var player = new Player();
        foreach (string line in lines)
        {
            player.Take(line, played);
            // Each line is stepped until the player is done, 2000 frames at most (about 67 seconds
            // of game time).
            for (int i = 0; player.Busy && i < 2000; i++)
            {
                Step(player);
            }
        }
        // Whole frames only, so the last one may run a little past runOn; runOn 0 steps no frame
        // once the lines are played.
        for (float end = played + runOn; played < end; )
        {
            Step(player);
        }
        screen.Print(played, true);
        return output.ToString().Substring(from);
    }

    public string Type(params string[] lines) => Play(2f, lines);

    // The console's messages, the last first, one a line.
    public string Said => ActionsF.commandes.graph.aff.text;

    // Devirtualises every warrior and ends XANA's attack (the game's debug commands kill and
    // killxana), so that a test starts on a Lyoko that no earlier test left busy.
    public void Calm()
    {
        VarG.debug = true;
        Play(5f, "kill", "killxana");
        VarG.debug = false;
    }

    // Closes the window, as its close button does, and lets it finish closing.
    public void Close(ActionsF window)
    {
        // A closed window costs no game time.
        if (window.isOpen())
        {
            window.fermer();
            Play(2f);
        }
    }

    void Step(Player player)
    {
        // The game steps first, then the clock and the screen, and only then does the player act
        // at the new time.
        PlayerLoop.Step(Frame);
        played += Frame;
        screen.Print(played);
        player.Go(played);
    }
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<Game> { }

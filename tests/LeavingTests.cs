using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("LeavingLast", "Tests")]

// Leaving a game ends it, so this test runs after all the others (its collection is ordered last)
// and plays on in the game they shared; run alone, it starts one. (A second game started in the
// same run would not do: the game's static state, as Unity keeps it for the whole program, is
// left over from the first one: the console's focus, the tutorials already seen.)
[Collection("leaving")]
public class LeavingTests
{
    // "quit" asks the program to end (a mistyped "quitt" is an unknown command); the pause
    // menu's Quit the game ends the game and goes to the Results scene.
    [Fact]
    public void QuitEndsTheProgramAndThePauseMenuEndsTheGame()
    {
        // Last is set by every Game; it is null only when this test runs alone, which then starts
        // a game.
        Game game = Game.Last ?? new Game();
        Assert.Contains("- Unknown command\n", game.Answer("quitt"));
        Assert.False(Application.isQuitRequested);
        game.Type("quit");
        // quit only asks the program to end; the game still plays on for the pause menu below.
        Assert.True(Application.isQuitRequested);

        game.Play(2f, "<Escape>");
        Assert.Equal("GameScene", Application.loadedLevelName);
        // line1 is the pause menu's Quit the game.
        game.Play(5f, "<click line1>");
        Assert.Equal("Results", Application.loadedLevelName);
        Assert.False(VarG.modePause);
    }
}

public class LeavingLast : ITestCollectionOrderer
{
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        => collections.OrderBy(c => c.DisplayName == "leaving");
}

using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    // Through the start, as a player: a quick game from the main menu, Jeremie's first pages,
    // the terminal, then a command typed at the console, whose answer shows on the screen.
    [Fact]
    public void FromTheMenuAGameStartsAndATypedCommandIsAnswered()
    {
        PlayerLoop.Reset();
        var input = new StringReader(string.Join("\n",
            "<click line2>",
            "<click confirmButton>",
            "<click confirmButton>",
            "<click confirmButton>",
            "<click terminal>",
            "superscan"));
        var output = new StringWriter();

        Program.Run(input, output, false);

        string screen = output.ToString();
        Assert.Contains("[line2] Quick game_", screen);
        Assert.Contains("[txtf] Command console", screen);
        Assert.Contains("[dernierecmd] superscan", screen);
        Assert.Contains("superscan : procedure started", screen);
    }
}

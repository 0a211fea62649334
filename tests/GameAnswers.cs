public static class GameAnswers
{
    // Plays the lines (then runOn seconds) and returns what the console said meanwhile, the last
    // first: other messages of the game (XANA's battles...) may come between.
    public static string Answer(this Game game, float runOn, params string[] lines)
    {
        int before = game.Said.Length;
        game.Play(runOn, lines);
        return game.Said.Substring(0, game.Said.Length - before);
    }

    public static string Answer(this Game game, params string[] lines) => game.Answer(2f, lines);
}

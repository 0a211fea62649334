public static class GameAnswers
{
    // Plays the lines (then runOn seconds) and returns what the console said meanwhile, the last
    // first: other messages of the game (XANA's battles...) may come between.
    public static string Answer(this Game game, float runOn, params string[] lines)
    {
        // Said has the latest messages first, so the new ones are its head: 40 characters before
        // and 55 after gives the first 15.
        int before = game.Said.Length;
        game.Play(runOn, lines);
        return game.Said.Substring(0, game.Said.Length - before);
    }

    public static string Answer(this Game game, params string[] lines) => game.Answer(2f, lines);

    // Transfers, scans and virtualises the warrior by the typed procedures, unless he is on Lyoko
    // already; at tower 5 of the ice sector (away from the mountain, where other tests let XANA
    // activate a tower) unless the test names a sector's tower.
    public static void Virtualise(this Game game, string warrior, string at = "banquise.5")
    {
        game.Calm();
        if (!LyokoGuerrier.getByName(warrior).isVirt())
        {
            game.Close(ActionsF.transition);
            game.Play(3f, "transf");
            game.Play(4f, warrior + ".transf", "link");
            game.Play(4f, warrior + ".scan");
            // at names a sector and its tower counted from 1, as "banquise.5".
            game.Play(5f, "virt." + at, "virt.exe");
        }
        Xunit.Assert.True(LyokoGuerrier.getByName(warrior).isVirt());
    }
}

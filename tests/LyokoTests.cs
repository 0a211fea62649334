using Xunit;

/// <summary>
/// Every class in the "game" collection shares one Game, and xUnit runs the collection's tests one
/// at a time, so each test leaves the windows and values as it found them.
/// </summary>
[Collection("game")]
public class LyokoTests
{
    readonly Game game;
    public LyokoTests(Game game) { this.game = game; }

    // A sector named in a command is found by its name (Territoire.getByName) and shown;
    // an unknown name is refused as an unknown command and changes nothing.
    [Fact]
    public void ASectorIsFoundByNameAndAnUnknownNameIsRefused()
    {
        // Closed first so that "virt" opens the transition window itself.
        game.Close(ActionsF.transition);
        game.Type("virt");
        Assert.Equal("montagne", Territoire.getByName("montagne").Nom);

        game.Type("sector.montagne");
        Assert.Same(Territoire.getByName("montagne"), ActionsF.transition.sectorDisplayed);
        // game.Said grows at its front, so StartsWith checks the newest answer.
        Assert.StartsWith("- transition : procedure started\n", game.Said);

        game.Type("sector.nowhere");
        Assert.StartsWith("- Unknown command\n", game.Said);
        // The refused name keeps the sector shown before it.
        Assert.Same(Territoire.getByName("montagne"), ActionsF.transition.sectorDisplayed);

        game.Close(ActionsF.transition);
    }

    // XANA activates a random tower 5 s after the command "xana": the automatic superscan
    // shows it on its 3-D tower with the health bar full, and XANA's monsters guard it.
    [Fact]
    public void XanaActivatesATowerTheSuperscanShowsItAndMonstersGuardIt()
    {
        try
        {
            Assert.False(Camps.xana.hasTourActive());
            // Six seconds cover XANA's five-second delay after "xana".
            game.Play(6f, "xana");
            int active = Tour.returnActive("xana");
            // -1 would mean that XANA holds no active tower.
            Assert.NotEqual(-1, active);
            Assert.Equal(active, ActionsF.superscan.IDUniv_tour_aff);
            Assert.Equal(Camps.xana.towerColorSuperscan, ActionsF.superscan.graph.Tour3D.newCC);
            Assert.Equal("100%", ActionsF.superscan.graph.tauxHP.text);
            Assert.Contains(LyokoGuide.liste, lg => lg.camp == CampEnum.xana && lg.defendreTourIDuniv == active);
        }
        finally
        {
            // Closed even when an assert fails, since the next test shares the game.
            game.Close(ActionsF.superscan);
        }
    }

    // In a first game XANA's initiative waits for Jeremie's first pages, also when they are
    // read during the game: then, at its default level, XANA takes a tower by itself with no
    // command typed, and its code window opens and closes by itself at its clip's end.
    [Fact]
    public void XanaTakesATowerByItselfOnceTheFirstPagesAreRead()
    {
        // Preferences are shared by the whole run, so the changed ones are kept here and put back
        // in finally.
        LevelPreference initiative = SavedPreferences.xanaInitiativeLevel, onboarding = SavedPreferences.tutoOnboardingFinished;
        int commands = SavedPreferences.tutoCommandsFinished.currentValue;
        initiative.currentValue = initiative.defaultValue;
        onboarding.currentValue = 0;
        try
        {
            // the return to the past deactivates the towers and starts XANA again
            ReturnToThePast();
            ActionsF.journalJeremie.executerTuto("onboarding");
            game.Play(3f, "<click confirmButton>", "<click confirmButton>", "<click confirmButton>");
            Assert.Equal(1, onboarding.currentValue);
            Assert.False(Camps.xana.hasTourActive());

            // The screen holds everything shown in these 95 s, so the code window's title is found
            // although the window has closed again.
            string screen = game.Play(95f);
            Assert.True(Camps.xana.hasTourActive());
            Assert.Contains("[txtf] ?XANA?", screen);
            Assert.False(ActionsF.xanaCode.isOpen());
        }
        finally
        {
            SavedPreferences.tutoCommandsFinished.currentValue = commands;
            game.Close(ActionsF.journalJeremie);
            // Initiative off before the return to the past, which would otherwise start XANA
            // again.
            initiative.currentValue = 0;
            ReturnToThePast();
        }
    }

    /// <summary>
    /// "rvlp.6" sets a six-second return; twelve seconds of play cover its countdown, and the
    /// superscan that opens is closed again.
    /// </summary>
    void ReturnToThePast()
    {
        game.Type("rvlp");
        game.Type("rvlp.6");
        game.Play(12f, "rvlp.exe");
        game.Close(ActionsF.superscan);
    }
}

using UnityEngine;
using Xunit;

// The console and the supercomputer's windows.
[Collection("game")]
public class ConsoleAndSupercomputerTests
{
    readonly Game game;
    public ConsoleAndSupercomputerTests(Game game) { this.game = game; }

    /// <summary>
    /// Jeremie's current energy, read anew at each use.
    /// </summary>
    static int Energy => Camps.jeremie.energieMANAGER.tauxACTUEL;

    // <Escape> pauses the game on the pause menu, where a typed command is not taken; its
    // Options show the options, Back the pause menu, Resume the game; the menu button pauses too.
    [Fact]
    public void ThePauseMenuShowsItsOptionsAndResumes()
    {
        // Closed first, so that its staying closed shows the command typed during the pause was
        // not taken.
        game.Close(ActionsF.scanners);
        string screen = game.Play(1f, "<Escape>");
        Assert.True(VarG.modePause);
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("[line1] Quit the game_", screen);
        game.Type("scanners");
        Assert.False(ActionsF.scanners.isOpen());

        // line0 is Options; line22 is Back on the options page and Resume on the pause menu.
        screen = game.Play(1f, "<click line0>");
        Assert.Contains("[line5] Difficulty: Normal_", screen);
        screen = game.Play(1f, "<click line22>");
        Assert.Contains("[line0] Options_", screen);
        game.Play(1f, "<click line22>");
        Assert.False(VarG.modePause);
        Assert.Equal(1f, Time.timeScale);

        game.Play(1f, "<click menu>");
        Assert.True(VarG.modePause);
        game.Play(1f, "<Escape>");
        Assert.False(VarG.modePause);
    }

    // "f.1.scanners" puts the command on F1 and on the first upper button, which run it (an F key
    // past 8 is refused); the other upper buttons switch the fullscreen, open the search, take a
    // screenshot and bring the console.
    [Fact]
    public void AnFKeyAndTheUpperButtonsDoTheirJob()
    {
        // The F1 command and fullscreen are saved to be put back, since every test shares this
        // game.
        string f1 = FKeyCommandes.F1command.nom;
        bool fullscreen = Screen.fullScreen;
        try
        {
            game.Close(ActionsF.scanners);
            game.Close(ActionsF.kiwi);
            string screen = game.Type("f.1.scanners");
            Assert.Equal("scanners", FKeyCommandes.F1command.nom);
            Assert.Contains("[texte] scanners", screen);
            // An F key past 8 is refused, and F9 keeps no command.
            Assert.Contains("- Unknown command\n", game.Answer("f.9.vmap"));
            Assert.Equal(string.Empty, FKeyCommandes.F9command.nom);

            game.Play(1f, "<F1>");
            Assert.True(ActionsF.scanners.isOpen());
            // The first upper button runs F1's command again, which closes the scanners it opened.
            game.Play(1f, "<click shortcut1>");
            Assert.False(ActionsF.scanners.isOpen());

            game.Play(1f, "<click fullscreen>");
            Assert.NotEqual(fullscreen, Screen.fullScreen);
            game.Play(1f, "<click search>");
            Assert.True(ActionsF.kiwi.isOpen());
            game.Play(1f, "<click screen>");
            Assert.True(GameScene.filtreScreenshot.activeSelf);
            Assert.Contains("- Command console already open\n", game.Answer("<click terminal>"));
        }
        finally
        {
            FKeyCommandes.F1command.nom = f1;
            Screen.fullScreen = fullscreen;
            game.Close(ActionsF.kiwi);
        }
    }

    // The energy stats show what each part takes; the transfer window aims at tower 2 of the
    // ice sector (tower 12 is refused), sends it energy, which gives it to Jeremie, and takes it back.
    [Fact]
    public void EnergyIsSentToATowerAndTakenBack()
    {
        game.Calm();
        // Both windows are closed first, so the typed commands are what opens them.
        game.Close(ActionsF.energieStat);
        game.Close(ActionsF.energieTransfert);
        game.Type("energystat");
        Assert.True(ActionsF.energieStat.isOpen());

        Tour tour = Territoire.getByName("banquise").listeTours[1];
        game.Type("energy");
        game.Type("energy.banquise.2");
        Assert.Same(tour, ActionsF.energieTransfert.cibleTransfert);
        // A tower past the sector's count is refused and the target is left as it was.
        Assert.Contains("- Unknown command\n- Incorrect value\n", game.Answer("energy.banquise.12"));
        Assert.Same(tour, ActionsF.energieTransfert.cibleTransfert);

        int energy = Energy;
        game.Type("energy.send");
        Assert.True(tour.isActivatedBy("jeremie"));
        // Sending costs energy; extracting gives back exactly as much, so Energy equals the value
        // before.
        Assert.True(Energy < energy);
        game.Type("energy.extract");
        Assert.True(tour.isActivatedBy("lyoko"));
        Assert.Equal(energy, Energy);

        // XANA taking a tower that Jeremie holds gives him his energy back, and the transfer window
        // shows it extracted.
        tour = Tour.getByID(1);
        // Tower ID 1 is the one the debug command attaque is asserted to take, here and in the
        // Aelita test.
        game.Type("energy." + tour.getTerritoire().Nom + "." + (tour.ID_de_secteur + 1));
        game.Type("energy.send");
        // The debug commands run only with VarG.debug on; it is put off at once.
        VarG.debug = true;
        game.Type("attaque");
        VarG.debug = false;
        Assert.True(tour.isActivatedBy("xana"));
        Assert.True(ActionsF.energieTransfert.graph.fondTour.GetCurrentAnimatorStateInfo(0).IsName("energieTourExtract"));
        // XANA's taking the tower gave the sent energy back, so Energy is again what it was before
        // both sends.
        Assert.Equal(energy, Energy);
        game.Calm();
        game.Close(ActionsF.superscan);
    }

    // With its window open, cooling.off gives up the cooling's energy bonus and cooling.on
    // takes it again; typed while the window is closed, they are refused.
    [Fact]
    public void TheCoolingIsSwitchedOffAndOn()
    {
        game.Close(ActionsF.climSc);
        Assert.Contains("- procedure not started\n", game.Answer("cooling.off"));
        // The refusal leaves the cooling on.
        Assert.True(ActionsF.climSc.etatclim);

        game.Type("cooling");
        int energy = Energy;
        game.Type("cooling.off");
        Assert.False(ActionsF.climSc.etatclim);
        // Switching it off costs 400: with 3000 before, 2600 after; on again gives 3000.
        Assert.Equal(energy - 400, Energy);
        game.Type("cooling.on");
        Assert.True(ActionsF.climSc.etatclim);
        Assert.Equal(energy, Energy);
    }

    // lyokoconnect opens the connection's window; .off cuts the connection (a second .off says
    // so), .on connects again once the connection's squares are filled.
    [Fact]
    public void TheLyokoConnectionIsCutAndMadeAgain()
    {
        ActionsConnexionLyoko connexion = ActionsF.connexionLyoko;
        game.Close(connexion);
        game.Type("lyokoconnect");
        Assert.True(connexion.isOpen());
        game.Type("lyokoconnect.off");
        Assert.False(connexion.etatConnexion);
        // A second .off is refused with its own message.
        Assert.Contains("- Lyoko connection already deactivated\n", game.Answer("lyokoconnect.off"));

        game.Type("lyokoconnect.on");
        // While connexionEnCours the squares fill; 5 seconds are enough for all of them.
        Assert.True(connexion.connexionEnCours);
        string screen = game.Play(5f);
        Assert.True(connexion.etatConnexion);
        Assert.Contains("- Lyoko connection activated", screen);
    }

    // reboot is a program of the CD drive (refused before cdprog): the screen goes black, the
    // connection to Lyoko is cut then made again, the reboot's window shows and closes; a second
    // reboot in the same game is refused.
    [Fact]
    public void TheRebootRunsOnceAGame()
    {
        game.Close(ActionsF.lecteurCD);
        // Before cdprog opens the CD drive, reboot is refused and counts as not used.
        Assert.Contains("- cdprog : procedure not started\n", game.Answer("reboot"));
        Assert.False(ActionsF.reboot.utilisationDejaFaite);

        game.Type("cdprog");
        // The 9 seconds cover the black screen, the connection cut and made again, and the window
        // closing.
        string screen = game.Play(9f, "reboot");
        Assert.True(ActionsF.reboot.utilisationDejaFaite);
        Assert.Contains("- Lyoko connection deactivated", screen);
        Assert.Contains("[txtf] Reboot", screen);
        Assert.False(VarG.modePauseRebootRVLP);
        Assert.True(ActionsF.connexionLyoko.etatConnexion);
        Assert.False(ActionsF.reboot.isOpen());

        // The reboot already used, a second one only shows the anomaly.
        Assert.Contains("[txtf] Anomaly", game.Type("reboot"));
    }

    // Energy goes only where it can: a tower Jeremie holds takes no more, and a tower he does
    // not hold gives none back.
    [Fact]
    public void EnergyIsNotSentToATowerHeldNorTakenFromAFreeOne()
    {
        game.Calm();
        game.Close(ActionsF.energieTransfert);
        Tour tour = Territoire.getByName("banquise").listeTours[3];
        game.Type("energy");
        game.Type("energy.banquise.4");
        // Nothing sent yet, extract is refused and the tower stays Lyoko's.
        Assert.Contains("- No energy to recover\n", game.Answer("energy.extract"));
        Assert.True(tour.isActivatedBy("lyoko"));

        // The first send is taken; the second, to a tower now held, is refused and costs nothing.
        game.Type("energy.send");
        int energy = Energy;
        Assert.Contains("- unavailable\n", game.Answer("energy.send"));
        Assert.Equal(energy, Energy);
        // Takes the energy back, leaving the tower free for the tests after.
        game.Type("energy.extract");
        Assert.True(tour.isActivatedBy("lyoko"));
        game.Close(ActionsF.superscan);
    }

    // A switch of the cooling is refused while the last one's animation runs.
    [Fact]
    public void TheCoolingIsNotSwitchedWhileItsAnimationRuns()
    {
        game.Close(ActionsF.climSc);
        game.Type("cooling");
        Assert.True(ActionsF.climSc.etatclim);
        // Both lines run with no wait between, so on comes during off's animation; the latest
        // message is first, so the refused on comes before the off.
        string said = game.Answer("cooling.off", "cooling.on");
        Assert.Contains("- Supercomputer cooling reversed unavailable\n- Supercomputer cooling reversed\n", said);
        Assert.False(ActionsF.climSc.etatclim);
        // Once the animation is over, on is taken.
        game.Type("cooling.on");
        Assert.True(ActionsF.climSc.etatclim);
    }

    // With the connection cut, the windows that need it close and do not open; while the game
    // is paused, the squares of a new connection do not fill.
    [Fact]
    public void ACutConnectionClosesItsWindowsAndAPauseHoldsTheNewOne()
    {
        ActionsConnexionLyoko connexion = ActionsF.connexionLyoko;
        game.Close(ActionsF.carteVirtuelle);
        game.Type("vmap");
        game.Type("lyokoconnect.off");
        Assert.False(ActionsF.carteVirtuelle.isOpen());
        Assert.Contains("- unavailable: Lyoko connection deactivated\n", game.Answer("vmap"));
        Assert.False(ActionsF.carteVirtuelle.isOpen());

        game.Play(1f, "lyokoconnect.on");
        // Pauses right after the new connection starts, before its squares fill.
        game.Play(1f, "<Escape>");
        Assert.True(connexion.connexionEnCours);
        int squares = connexion.index;
        game.Play(5f);
        // Five paused seconds leave the count of filled squares as it was.
        Assert.Equal(squares, connexion.index);
        // <Escape> resumes, and the 5 seconds let the squares fill.
        game.Play(5f, "<Escape>");
        Assert.True(connexion.etatConnexion);
    }
}

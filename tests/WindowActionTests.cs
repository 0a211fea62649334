using System.Collections.Generic;
using Xunit;

/// <summary>
/// Shares the game with the other "game" classes; each test closes the windows it opened.
/// </summary>
[Collection("game")]
public class WindowActionTests
{
    readonly Game game;
    public WindowActionTests(Game game) { this.game = game; }

    // Closes the windows that were not open before, so that the game is left as found.
    void CloseOpenedSince(List<ActionsF> before)
    {
        // FindAll returns a new list, so closing windows does not disturb the loop.
        foreach (ActionsF window in ActionsF.liste.FindAll(w => w.isOpen() && !before.Contains(w)))
        {
            game.Close(window);
        }
    }

    List<ActionsF> OpenNow() => ActionsF.liste.FindAll(w => w.isOpen());

    // The console's messages that came while the lines were typed (a battle elsewhere may add its own).
    string Says(params string[] lines)
    {
        // Said grows at its front: 40 characters before and 65 after mean the first 25 are new.
        int before = game.Said.Length;
        game.Type(lines);
        return game.Said.Substring(0, game.Said.Length - before);
    }

    // "help" opens the help; "kiwi" opens the search with its link buttons, whose "help"
    // opens the help, and once it is open leaves it so (typing "help" again closes it).
    [Fact]
    public void HelpAndKiwiOpenAndKiwisHelpButtonOpensTheHelp()
    {
        game.Close(ActionsF.help);
        game.Close(ActionsF.kiwi);
        string screen = game.Type("help");
        Assert.True(ActionsF.help.isOpen(true));
        Assert.Contains("[txtf] Help", screen);
        game.Type("help");
        Assert.False(ActionsF.help.isOpen());

        screen = game.Type("kiwi");
        Assert.True(ActionsF.kiwi.isOpen(true));
        Assert.Contains("[texte] Report a bug", screen);
        Assert.Contains("[texte] FAQ", screen);
        game.Type("<click help>");
        Assert.True(ActionsF.help.isOpen(true));
        // A second click on Kiwi's help button leaves the help open, unlike typing "help" again.
        game.Type("<click help>");
        Assert.True(ActionsF.help.isOpen(true));

        game.Close(ActionsF.help);
        game.Close(ActionsF.kiwi);
    }

    // "help" puts on each page its picture in the game's language; a page without one gets
    // the blank picture.
    [Fact]
    public void TheHelpsPagesShowTheirPictures()
    {
        game.Close(ActionsF.help);
        game.Type("help");
        FHelpPrefab f = ActionsF.help.graph;
        Assert.NotEmpty(f.pages);
        for (int i = 0; i < f.pages.Count; i++)
        {
            // Page i gets picture i + 1: pages[0] shows "help_en-1" in English.
            Assert.Equal("help_" + VarG.langage + "-" + (i + 1), f.pages[i].sprite.name);
        }
        game.Close(ActionsF.help);
        // The last page's picture is taken away so the blank one shows, then put back for the
        // other tests.
        var last = f.spritePages.Find(s => s.name == "help_" + VarG.langage + "-" + f.pages.Count);
        f.spritePages.Remove(last);
        // Opened again so the pages get their pictures anew.
        game.Type("help");
        Assert.Same(f.spriteBlank, f.pages[f.pages.Count - 1].sprite);
        f.spritePages.Add(last);
        game.Close(ActionsF.help);
    }

    // With a tower of XANA active, "rvlp" opens the code console, a time under five seconds
    // is refused, "rvlp.6" then "rvlp.exe" count down and go back in time: the tower is
    // deactivated and the console and the return's window are closed.
    [Fact]
    public void TheReturnToThePastDeactivatesXanasTower()
    {
        List<ActionsF> before = OpenNow();
        // XANA's initiative off, as in the options: the return would otherwise start it.
        LevelPreference initiative = SavedPreferences.xanaInitiativeLevel;
        int initiativeBefore = initiative.currentValue;
        initiative.currentValue = 0;
        try
        {
            // Without the energy to keep it, "rvlp.exe" stops the procedure and closes the code
            // console, which types no more.
            EnergieFournisseur energy = Camps.jeremie.energieMANAGER;
            int left = energy.tauxACTUEL;
            energy.set(50);
            game.Type("rvlp");
            game.Type("rvlp.6");
            string closing = game.Play(3f, "rvlp.exe");
            // Put back at once, before the asserts, so that a failing one does not leave the
            // energy low.
            energy.set(left);
            Assert.False(ActionsF.consoleCode.isOpen());
            // No countdown began.
            Assert.DoesNotContain("countdown_start", closing);

            // Six seconds cover XANA's five-second delay.
            game.Play(6f, "xana");
            int tower = Tour.returnActive("xana");
            Assert.NotEqual(-1, tower);

            game.Type("rvlp");
            Assert.True(ActionsF.consoleCode.isOpen());
            // Says keeps only this answer: 3 s is refused.
            Assert.Contains("- Incorrect value\n", Says("rvlp.3"));
            Assert.Contains("- Return to the past : 6 s\n", Says("rvlp.6"));

            // Twelve seconds cover the six-second countdown and the return.
            string screen = game.Play(12f, "rvlp.exe");
            Assert.Contains("[txtf] Return to the past", screen);
            Assert.Contains("- rvlp : procedure completed\n", game.Said);
            Assert.False(Tour.getByID(tower).isActivatedBy("xana"));
            Assert.False(Camps.xana.hasTourActive());
            Assert.False(ActionsF.rvlp.isOpen());
            Assert.False(ActionsF.consoleCode.isOpen());
        }
        finally
        {
            initiative.currentValue = initiativeBefore;
            CloseOpenedSince(before);
        }
    }

    // A CD program needs the CD drive ("cdprog"): the firewall locks the interface for a
    // while then lets it go; the materialisation test, with Aelita not on Lyoko, fails.
    [Fact]
    public void TheCdDriveRunsTheFirewallAndTheMaterialisationTest()
    {
        List<ActionsF> before = OpenNow();
        game.Close(ActionsF.lecteurCD);
        // Without the CD drive the firewall is refused and the lock stays closed.
        Assert.Contains("- cdprog : procedure not started\n", Says("firewall"));
        Assert.False(ActionsF.cadenas.isOpen());

        string screen = game.Type("cdprog");
        Assert.Contains("[txtf] CD drive", screen);
        game.Type("firewall");
        Assert.True(ActionsF.cadenas.isOpen());
        Assert.True(ActionsF.cadenas.bloquage);
        // Four seconds are enough for the firewall to let the interface go.
        game.Play(4f);
        Assert.False(ActionsF.cadenas.isOpen());
        Assert.False(ActionsF.cadenas.bloquage);

        screen = game.Type("matertest");
        Assert.Contains("[txtf] Aelita materialization", screen);
        // Ten seconds for the test to end; the red anomaly icon is its failure.
        game.Play(10f, "matertest.exe");
        Assert.Same(GameScene.bigIconRedAnomaly, ActionsF.matAelita.graph.IconResult.sprite);
        CloseOpenedSince(before);
    }

    // "link" opens the transition window, whose sectors case, clicked, shows the sectors as
    // "sector" does; "kadikeon" opens Kadikeon, whose buttons answer
    // that they are not in this version; "journalj" opens Jeremie's journal and closes it.
    [Fact]
    public void LinkKadikeonAndTheJournalOpen()
    {
        List<ActionsF> before = OpenNow();
        game.Close(ActionsF.transition);
        game.Close(ActionsF.kadikeon);
        game.Close(ActionsF.journalJeremie);

        string screen = game.Type("link");
        Assert.True(ActionsF.transition.isOpen(true));
        Assert.Contains("[txtf] Transition", screen);
        screen = game.Type("<click transfCase5>");
        // Case 5 is the sectors case.
        Assert.Equal(5, ActionsF.transition.caseAffichee);
        Assert.Contains("[nomCRD] Materialization code :", screen);

        screen = game.Type("kadikeon");
        Assert.Contains("[txtf] Kadikeon", screen);
        Assert.Contains("- Not available in this version\n", Says("<click kadikeon_btn2>"));

        screen = game.Type("journalj");
        Assert.True(ActionsF.journalJeremie.isOpen(true));
        Assert.Contains("[txtf] Video journal", screen);
        game.Type("journalj");
        Assert.False(ActionsF.journalJeremie.isOpen());
        CloseOpenedSince(before);
    }

    // The first sector chosen in the transition window shows its materialisation code's state.
    [Fact]
    public void TheFirstSectorShownTellsItsMaterialisationCode()
    {
        List<ActionsF> before = OpenNow();
        game.Close(ActionsF.transition);
        game.Type("link");
        string screen = game.Play(4f, "sector.montagne");
        Assert.Contains("[nomCRD2] available\n", screen);
        CloseOpenedSince(before);
    }

    // While a tutorial runs, the journal's cross asks whether to leave it: No keeps the
    // journal open, Yes closes it and the tutorial is done, so that it does not come back.
    [Fact]
    public void TheJournalsCrossAsksBeforeLeavingATutorial()
    {
        game.Close(ActionsF.journalJeremie);
        // This older form of the command starts its own tutorial in Jeremie's journal.
        string screen = game.Play(5f, "transf(start)");
        Assert.Contains("[texte] That command comes from an older version", screen);
        // The journal's cross on its top bar.
        const string cross = "<click Fenetre_journal video/barreh/bhd_btn02>";

        screen = game.Type(cross);
        Assert.Contains("[panelQuitAskTXT] Leave the journal?", screen);
        game.Type("<click quitNo>");
        Assert.False(ActionsF.journalJeremie.graph.panelQuit.activeSelf);
        Assert.True(ActionsF.journalJeremie.isOpen(true));

        game.Type(cross, "<click quitYes>");
        Assert.False(ActionsF.journalJeremie.isOpen());
        // The tutorial marked done does not open the journal again.
        Assert.Equal(1, SavedPreferences.tutoOldCommandsFinished.currentValue);
        game.Type("transf(start)");
        Assert.False(ActionsF.journalJeremie.isOpen());
    }

    // An overvehicle needs its warrior on Lyoko; once Odd is, "overv" materialises his
    // overboard (and none for the others, not there), asked again it is refused,
    // "overboard.demater" takes it back and "overboard.odd" brings it again. Odd then comes back.
    [Fact]
    public void AnOvervehicleIsMaterialisedDematerialisedAndMaterialisedAgain()
    {
        List<ActionsF> before = OpenNow();
        Overvehicule overboard = Overvehicule.getByName("overboard");
        // Aelita, if another test left her on Lyoko alone on a sector, comes back first: "overv"
        // would give her a vehicle of her own rather than Odd his overboard.
        if (LyokoGuerrier.getByName("aelita").isVirt())
        {
            // Ten seconds cover the devirtualisation.
            game.Play(10f, "devirt", "aelita.devirt", "devirt.exe");
        }
        game.Close(ActionsF.transition);
        Assert.Contains("- odd is not virtualized, overboard cannot be materialized\n", Says("overboard.odd"));
        Assert.False(overboard.isUsed());

        // Odd goes to a sector (of the two made at the start) where XANA has no tower, away from its monsters.
        int xana = Tour.returnActive("xana");
        // With XANA's tower in the ice sector Odd goes to the mountain; otherwise, and also with
        // no tower (-1), to the ice sector.
        string sector = xana != -1 && Tour.getByID(xana).getTerritoire().Nom == "banquise" ? "montagne" : "banquise";
        // The transfer, Odd's scan and his virtualisation each get ten seconds to end.
        game.Play(10f, "transf");
        game.Play(10f, "odd.transf", "link");
        game.Play(10f, "odd.scan");
        game.Play(10f, "virt." + sector + ".1", "virt.exe");
        Assert.True(LyokoGuerrier.getByName("odd").isVirt());

        string screen = game.Play(6f, "overv");
        Assert.Contains("- Materialization: overboard", screen);
        Assert.True(overboard.isMater());
        // Odd alone is on Lyoko, so no other vehicle comes.
        Assert.False(Overvehicule.getByName("overbike").isUsed());
        Assert.Contains("- overboard already started\n", Says("overboard.odd"));

        game.Play(6f, "overboard.demater");
        Assert.False(overboard.isUsed());
        Assert.False(ActionsF.overboard.isOpen());
        game.Play(6f, "overboard.odd");
        Assert.True(overboard.isMater());
        Assert.True(ActionsF.overboard.isOpen());

        // The overboard goes before Odd is devirtualised.
        game.Play(6f, "overboard.demater");
        game.Play(10f, "devirt", "odd.devirt", "devirt.exe");
        Assert.False(LyokoGuerrier.getByName("odd").isVirt());
        CloseOpenedSince(before);
    }

    // "superscan.vmap" needs the superscan; "superscan.3" shows the third tower, a number
    // past the last is refused, "superscan.xana" shows XANA's active tower and "superscan.vmap"
    // locates the tower shown on the virtual map.
    [Fact]
    public void TheSuperscanShowsATowerXanasTowerAndLocatesItOnTheMap()
    {
        List<ActionsF> before = OpenNow();
        game.Close(ActionsF.superscan);
        game.Close(ActionsF.carteVirtuelle);
        Assert.Contains("- superscan : procedure not started\n", Says("superscan.vmap"));

        game.Type("superscan");
        string screen = game.Type("superscan.3");
        // The third tower has the index 2.
        Assert.Equal(2, ActionsF.superscan.IDUniv_tour_aff);
        Assert.Contains("[infoTourTXT] Tower 3 : ", screen);
        Assert.Contains("- Incorrect value\n", Says("superscan.99"));
        // The refused number keeps the tower shown before it.
        Assert.Equal(2, ActionsF.superscan.IDUniv_tour_aff);

        try
        {
            game.Play(6f, "xana");
            // A numbered tower is shown first, then replaced by XANA's.
            game.Type("superscan.3", "superscan.xana");
            int tower = Tour.returnActive("xana");
            Assert.Equal(tower, ActionsF.superscan.IDUniv_tour_aff);

            game.Type("vmap");
            screen = game.Play(6f, "superscan.vmap");
            Tour t = Tour.getByID(tower);
            // The target reads the sector's name and the tower's number in it, counted from 1:
            // ID_de_secteur 0 shows as "1".
            Assert.Contains("[nomTarget] " + t.getTerritoire().getNomTraduit() + " " + (t.ID_de_secteur + 1), screen);
            Assert.Contains("- Localization complete", screen);
        }
        finally
        {
            // XANA's tower and monsters go, as the debug mode's "killxana" does.
            VarG.debug = true;
            game.Type("killxana");
            VarG.debug = false;
            CloseOpenedSince(before);
        }
    }

    // With the map open and a tower shown in the superscan, its Locate button locates the
    // tower on the map.
    [Fact]
    public void TheSuperscansLocateButtonLocatesTheShownTower()
    {
        List<ActionsF> before = OpenNow();
        game.Close(ActionsF.superscan);
        game.Close(ActionsF.carteVirtuelle);
        game.Type("superscan", "vmap", "superscan.3");
        string screen = game.Play(6f, "<click locateButton>");
        // Tower index 2 shows as number 3.
        Assert.Contains("[nomTarget] " + Tour.getByID(2).getTerritoire().getNomTraduit() + " 3\n", screen);
        Assert.Contains("- Localization complete", screen);
        CloseOpenedSince(before);
    }

    // The transfer bar's buttons: the first moves the bar up as "transf" does (the scans are
    // reset), and back (the transfer procedure saves the list); the second switches the anomaly
    // window off and on again, the third the automatic link closing; the fourth opens the Lyoko
    // connection's window and closes it.
    [Fact]
    public void TheTransferBarsButtonsAnswer()
    {
        List<ActionsF> before = OpenNow();
        game.Close(ActionsF.transition);
        game.Close(ActionsF.connexionLyoko);
        // as a game starts once Jeremie's first pages were read in an earlier one
        BarreTransfert.affichage(true);

        Assert.Contains("- Scan list reset\n", Says("<click barreTransfert_btn>"));
        // The first click moves the bar; the second moves it back and saves the list.
        Assert.True(BarreTransfert.moved);
        string said = Says("<click barreTransfert_btn>");
        Assert.Contains("- transf : procedure started\n", said);
        Assert.Contains("- Transfer list saved\n", said);
        Assert.False(BarreTransfert.moved);

        bool anomaly = ActionsAnomalie.activation;
        // Two clicks switch it twice and leave it as found, whatever its state before.
        said = Says("<click barreTransfert_btn1>", "<click barreTransfert_btn1>");
        Assert.Contains("- Anomaly window disabled\n", said);
        Assert.Contains("- Anomaly window enabled\n", said);
        Assert.Equal(anomaly, ActionsAnomalie.activation);

        bool autoClose = ActionsF.transition.autoCloseVirtDevirt;
        said = Says("<click barreTransfert_btn2>", "<click barreTransfert_btn2>");
        Assert.Contains("- Automatic link closing: activated\n", said);
        Assert.Contains("- Automatic link closing: deactivated\n", said);
        Assert.Equal(autoClose, ActionsF.transition.autoCloseVirtDevirt);

        // The same button opens the window and closes it.
        game.Type("<click barreTransfert_btn3>");
        Assert.True(ActionsF.connexionLyoko.isOpen(true));
        game.Type("<click barreTransfert_btn3>");
        Assert.False(ActionsF.connexionLyoko.isOpen());
        CloseOpenedSince(before);
    }
}

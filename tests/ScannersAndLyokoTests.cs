using Xunit;

// The scanners and Lyoko.
[Collection("game")]
public class ScannersAndLyokoTests
{
    /// <summary>
    /// Shares the game with the other "game" classes; each test puts back what it changes.
    /// </summary>
    readonly Game game;
    public ScannersAndLyokoTests(Game game) { this.game = game; }

    /// <summary>
    /// Read afresh at each use.
    /// </summary>
    static int Energy => Camps.jeremie.energieMANAGER.tauxACTUEL;

    // In the scanners' window, scanners 1 and 2 selected are powered off (their energy comes
    // back), then on again; a fourth scanner is refused, and so is a selection with the window closed.
    [Fact]
    public void SelectedScannersArePoweredOffAndOn()
    {
        // With the window closed, a selection is refused.
        game.Close(ActionsF.scanners);
        Assert.Contains("- procedure not started\n", game.Answer("scanners.1"));

        game.Type("scanners");
        game.Type("scanners.1");
        game.Type("scanners.2");
        // Read after the selection; powering two scanners off gives back 200.
        int energy = Energy;
        game.Type("scanners.off");
        // getScanner counts from 0: scanner 1 is index 0, scanner 3 index 2.
        Assert.False(Scanner.getScanner(0).activable);
        Assert.False(Scanner.getScanner(1).activable);
        Assert.True(Scanner.getScanner(2).activable);
        Assert.Equal(energy + 200, Energy);
        Assert.Contains("- Unknown command\n", game.Answer("scanners.4"));

        game.Type("scanners.on");
        Assert.True(Scanner.getScanner(0).activable);
        Assert.True(Scanner.getScanner(1).activable);
        Assert.Equal(energy, Energy);
        // Typed again, 1 and 2 leave the selection, which outlives the window and would reach the
        // next test.
        game.Type("scanners.1");
        game.Type("scanners.2");
        game.Close(ActionsF.scanners);
    }

    // Yumi, scanned, is put on the delayed virtualisation (a delay of 0 is refused), which
    // counts its 6 seconds down, then virtualises her beside the last warrior virtualised.
    [Fact]
    public void TheDelayedVirtualisationVirtualisesAfterItsDelay()
    {
        // Ulrich goes first so that there is a last warrior for Yumi to join.
        game.Virtualise("ulrich");
        LyokoGuerrier yumi = LyokoGuerrier.getByName("yumi");
        game.Close(ActionsF.transition);
        game.Play(3f, "transf");
        game.Play(4f, "yumi.transf", "link");
        game.Play(4f, "yumi.scan");

        game.Type("diffvirt");
        game.Type("yumi.diffvirt");
        Assert.Contains("- Incorrect value\n", game.Answer("diffvirt.0"));
        game.Type("diffvirt.6");
        // Four seconds into the six-second delay Yumi is still on Earth; three more, seven in all,
        // pass its end.
        string screen = game.Play(4f, "diffvirt.exe");
        Assert.Contains("[CRB] 3", screen);
        Assert.False(yumi.isVirt());
        game.Play(3f);
        Assert.True(yumi.isVirt());
        Assert.Same(LyokoGuide.diffVirtInfo_lastVirt.getTerritoire(), yumi.getGuide().getTerritoire());
    }

    // With the virtual map open, vmap.montagne.3 locates tower 3 of the mountain (tower 12 is
    // refused) and vmap.ulrich locates Ulrich in the ice sector, which a sector asked meanwhile does
    // not stop; legend lists the marks of the map.
    [Fact]
    public void TheVirtualMapLocatesATowerAndAWarrior()
    {
        game.Virtualise("ulrich");
        game.Close(ActionsF.legend);
        game.Close(ActionsF.carteVirtuelle);
        game.Type("vmap");
        // Five seconds let the localisation end.
        Assert.Contains("- Localization complete\n", game.Answer(5f, "vmap.montagne.3"));
        Assert.Same(Territoire.getByName("montagne"), ActionsF.carteVirtuelle.secteurAff);
        Assert.Contains("- Unknown command\n", game.Answer("vmap.montagne.12"));
        Assert.Contains("- Unknown command\n", game.Answer("vmap.carthage.2"));

        // "vmap.foret" comes while Ulrich is being located; the shown sector stays his.
        Assert.Contains("- Localization complete\n", game.Answer(5f, "vmap.ulrich", "vmap.foret"));
        Assert.Same(Territoire.getByName("banquise"), ActionsF.carteVirtuelle.secteurAff);
        Assert.Null(ActionsF.carteVirtuelle.CRDLOC_Extract);

        string screen = game.Type("legend");
        Assert.True(ActionsF.legend.isOpen());
        Assert.Contains("[nomTXT] kankrelat", screen);
        game.Close(ActionsF.legend);
    }

    // odd.reload, once Odd is on Lyoko, opens the reload of his laser arrows, and closes it
    // typed again; a second reload during the same virtualisation is refused.
    [Fact]
    public void OddsLaserArrowsAreReloadedOnceAVirtualisation()
    {
        game.Virtualise("odd");
        game.Close(ActionsF.flecheLaser);
        string screen = game.Type("odd.reload");
        Assert.True(ActionsF.flecheLaser.isOpen());
        Assert.Contains("[txtf] Laser arrow reload", screen);
        // Typed again, the command closes the reload window.
        game.Type("odd.reload");
        Assert.False(ActionsF.flecheLaser.isOpen());

        Assert.Contains("- Only one laser arrow reload per virtualization\n", game.Answer("odd.reload"));
        Assert.False(ActionsF.flecheLaser.isOpen());
    }

    // Power goes only to selected scanners, and only with the energy to keep them.
    [Fact]
    public void ScannersArePoweredOnlyWhenSelectedAndWithTheEnergy()
    {
        game.Close(ActionsF.scanners);
        game.Type("scanners");
        // No scanner is selected yet.
        Assert.Contains("- Selection unavailable\n", game.Answer("scanners.off"));
        Assert.True(Scanner.getScanner(2).activable);

        game.Type("scanners.3");
        game.Type("scanners.off");
        EnergieFournisseur energy = Camps.jeremie.energieMANAGER;
        int left = energy.tauxACTUEL;
        try
        {
            // as if the energy had gone to the towers
            energy.set(50);
            Assert.Contains("- Not enough energy\n", game.Answer("scanners.on"));
            Assert.False(Scanner.getScanner(2).activable);
        }
        finally
        {
            energy.set(left);
        }
        game.Type("scanners.on");
        Assert.True(Scanner.getScanner(2).activable);
        // Typed again, scanner 3 leaves the selection.
        game.Type("scanners.3");
        game.Close(ActionsF.scanners);
    }

    // The delayed virtualisation answers once started, runs only with someone listed, and
    // diffvirt.stop ends it, its delay forgotten.
    [Fact]
    public void TheDelayedVirtualisationNeedsItsStartAndSomeoneAndStops()
    {
        // Closing the transition window leaves diffvirt not started.
        game.Close(ActionsF.transition);
        Assert.Contains("- diffvirt : procedure not started\n", game.Answer("diffvirt.exe"));
        game.Type("diffvirt");
        game.Type("diffvirt.6");
        Assert.Contains("- Virtualization unavailable: nobody is scanned\n", game.Answer("diffvirt.exe"));
        game.Type("diffvirt.stop");
        Assert.False(GameScene.gProcedures.diffvirt.isActivated());
        Assert.Equal(0, DiffVirtManager.delai);
        // After the stop a delay is refused, as the procedure is no longer started.
        Assert.Contains("- diffvirt : procedure not started\n", game.Answer("diffvirt.6"));
        game.Close(ActionsF.transition);
    }

    // The virtual map locates only when open (what is asked while it is closed is dropped), and
    // only what is on Lyoko: William, on Earth, cannot be located.
    [Fact]
    public void TheVirtualMapLocatesOnlyWhatIsOnLyoko()
    {
        game.Close(ActionsF.carteVirtuelle);
        Assert.Contains("- procedure not started\n", game.Answer("vmap.montagne.3"));
        game.Type("vmap");
        Assert.Contains("- Localization impossible\n", game.Answer(5f, "vmap.william"));
        game.Close(ActionsF.carteVirtuelle);
    }
}

/*
 * Turns a typed keyboard command into a game action through one static switch in clavierCMD. A
 * label matches only the whole string; an unmatched string reaches default and does nothing, with
 * no message. Many labels only print a fixed line through MSG.aff2. Most others change game state
 * and run only when VarG.debug is set; a few also accept VarG.debugBETA, and one instead requires
 * mission mode to be off. A gated command whose condition fails calls affErreur. Actions reach the
 * game through static registries such as ActionsF, Camps, Tour, LyokoGuide, LyokoGuerrier and
 * VarG.
 */
using System.Collections.Generic;
using System;
using System.Diagnostics;

using DG.Tweening;

using Text = UnityEngine.UI.Text;
using Random = UnityEngine.Random;

using UnityEngine;

public class OtherCommands:MonoBehaviour 
{
	private static Dictionary<string,int>  gm;

	/// <summary>
	/// Each case ends with break, so exactly one body runs per call, and aliases are stacked labels
	/// over a single body. A switch on string compares ordinally and is case-sensitive, so the
	/// input must already be in the label's exact case. A null cmd matches no label and falls
	/// through to default. Nothing is returned, and the only feedback is what each body prints or
	/// triggers.
	/// </summary>
	public static void clavierCMD(string cmd)
	{

		switch (cmd) {

              // The only case gated on VarG.ModeMission rather than a debug flag. Outside mission
              // mode it opens ActionsF.liaison with execution(true); inside mission mode it
              // answers with the generic error.
              case "gallifreythelongwayround":
                {
                    if (!VarG.ModeMission)
                    {
                        ActionsF.liaison.execution(true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Accepts either VarG.debug or VarG.debugBETA. The same looser gate is used by
            // "monstres", "xanatifier", "kill", "killxana", the four spawn shortcuts "cu", "co",
            // "cy" and "ca", and "lyokow"; all other gated cases need VarG.debug alone.
            case "debug":
                {
                    if ((VarG.debug || VarG.debugBETA))
                    {
                        ActionsF.debug.execution(true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // From here through the label before "attaquer", no case has a gate or any effect
            // beyond printing one fixed line with MSG.aff2. Two labels stacked over one body, as
            // here, are alternate spellings that print the same line.
            case "dontblink":
            case "don'tblink":
                {
                    MSG.aff2("don't ever blink, blink and you're dead");
                    break;
                }
            case "dennoucoil":
            case "dennocoil":
                {
                    MSG.aff2("me saatchi");
                    break;
                }
            case "capaldi":
                {
                    MSG.aff2("malcom tucker?");
                    break;
                }
            case "master":
                {
                    MSG.aff2("regenerate!");
                    break;
                }
            case "missy":
                {
                    MSG.aff2("come to paradise?");
                    break;
                }
            case "torchwood":
                {
                    MSG.aff2("poor ianto...");
                    break;
                }
            case "jackharkness":
            case "harkness":
                {
                    MSG.aff2("hello handsome!");
                    break;
                }
            case "sweetheart":
                {
                    // The backslash escapes are plain apostrophes in a regular string literal; the
                    // same escape appears in several replies below.
                    MSG.aff2("It\'s Gwen, not sweetheart. One syllable, I\'m sure you can managed it.");
                    break;
                }
            case "rassilon":
                {
                    MSG.aff2("james bond?");
                    break;
                }
            case "twelfth":
            case "twelve":
                {
                    MSG.aff2("shut up!");
                    break;
                }
            case "silencewillfall":
                {
                    MSG.aff2("silence must fall would be a better translation");
                    break;
                }
            case "rory":
                {
                    MSG.aff2("the man who dies again and again");
                    break;
                }
            case "pond":
                {
                    MSG.aff2("come along!");
                    break;
                }
            case "brilliant":
                {
                    MSG.aff2("doctor who: a brilliant game?");
                    break;
                }
            case "geronimo":
                {
                    MSG.aff2("come along pond!");
                    break;
                }
            case "fantastic":
                {
                    MSG.aff2("allons-y!");
                    break;
                }
            case "amicool":
                {
                    MSG.aff2("of course you are...");
                    break;
                }
            case "exterminate":
                {
                    MSG.aff2("delete!");
                    break;
                }
            case "dalek":
                {
                    MSG.aff2("exterminate!");
                    break;
                }
            case "me":
                {
                    MSG.aff2("ashildr? is that you?");
                    break;
                }
            case "hybrid":
                {
                    MSG.aff2("hell bent!");
                    break;
                }
            case "timelord":
                {
                    MSG.aff2("in a pocket universe");
                    break;
                }
            case "tardis":
                {
                    MSG.aff2("shut up and bring me to the stars!");
                    break;
                }
            case "bigbadwolf":
                {
                    MSG.aff2("rose? is that you?");
                    break;
                }
            case "kidneys":
                {
                    MSG.aff2("i don\'t like the color");
                    break;
                }
            case "rose":
                {
                    MSG.aff2("tyler ?");
                    break;
                }
            case "clara":
                {
                    MSG.aff2("who?");
                    break;
                }
            case "oswin":
                {
                    MSG.aff2("oswald");
                    break;
                }
            case "doctor":
                {
                    MSG.aff2("who?");
                    break;
                }
            case "donna":
            case "donnanoble":
                {
                    MSG.aff2("donna has been saved");
                    break;
                }
            case "doctorwho":
                {
                    MSG.aff2("wuuuiiiiuuuuu");
                    break;
                }
            // Four labels share this body, the largest alias group in the switch.
            case "river":
            case "riversong":
            case "melodypond":
            case "melody":
                {
                    MSG.aff2("hello sweetie!");
                    break;
                }
            case "screwdriver":
                {
                    MSG.aff2("it doesn\'t work on wood");
                    break;
                }
            case "raggedyman":
                {
                    MSG.aff2("goodbye!");
                    break;
                }
            case "gravityfalls":
                {
                    MSG.aff2("stan?");
                    break;
                }
            case "stan":
                {
                    MSG.aff2("I need all those journals");
                    break;
                }
            case "dipper":
                {
                    MSG.aff2("where\'s mabel?");
                    break;
                }
            case "mabel":
                {
                    MSG.aff2("where\'s dipper?");
                    break;
                }
            case "irene":
            case "ireneadler":
                {
                    MSG.aff2("I was just playing a game...");
                    break;
                }
            case "sherlock":
            case "sherlockholmes":
                {
                    MSG.aff2("The game is on!");
                    break;
                }
            case "mycroft":
            case "mycroftholmes":
                {
                    MSG.aff2("We have solid information. An attack is coming.");
                    break;
                }
            case "mary":
            case "marymorstan":
                {
                    MSG.aff2("I like him.");
                    break;
                }
            case "johnwatson":
            case "watson":
                {
                    MSG.aff2("People want to know you’re human.");
                    break;
                }
            case "jimmoriarty":
            case "moriarty":
                {
                    MSG.aff2("Sorry. Wrong day to die.");
                    break;
                }
            case "mollyhooper":
            case "hooper":
                {
                    MSG.aff2("No, not that hopper...");
                    break;
                }
            case "sherlocked":
                {
                    MSG.aff2("poor irene..");
                    break;
                }
            case "leonardnimoy":
                {
                    MSG.aff2("rip");
                    break;
                }
            case "startrek":
                {
                    MSG.aff2("live long and prosper");
                    break;
                }
            case "stargate":
                {
                    MSG.aff2("one more season!");
                    break;
                }
            case "starwars":
                {
                    MSG.aff2("wait till episodes 8 & 9!");
                    break;
                }
            case "lyokowanderer":
                {
                    MSG.aff2("google it now!");
                    break;
                }
            case "her":
                {
                    MSG.aff2("such a fascinating movie...");
                    break;
                }
            case "groscaramelmou":
                {
                    MSG.aff2("bien tenté Jérémie - mais celle là, je l\'ai désactivé...");
                    break;
                }
            // Debug only: asks the xana camp to attack through attaquerTour with the fixed
            // arguments 26 and 0; what those numbers select is decided inside Camps.
            case "attaquer":
                {
                    if (VarG.debug)
                    {
                        Camps.xana.attaquerTour(26, 0);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: opens every action registered with ActionsF in one call; "closeall"
            // below is its counterpart.
            case "openall":
                {
                    if (VarG.debug)
                    {
                        ActionsF.executeAll();
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: closes every ActionsF action through closeAll.
            case "closeall":
                {
                    if (VarG.debug)
                    {
                        ActionsF.closeAll();
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: opens the rvlp action, then calls gestionRetour(false, 5f) on the same
            // instance, in that order.
            case "retour":
                {
                    if (VarG.debug)
                    {
                        ActionsF.rvlp.execution(true);
                        ActionsF.rvlp.gestionRetour(false, 5f);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only, four steps in sequence. First, inhibitors are cleared on every Tour in
            // Tour.liste. Next, the jeremie camp's energy manager sends 70 to the energy profile
            // of the tower with id 0. Then the decrypt action is opened and its decryptageTaux set
            // to 70. Last, the xana camp sends 70 to the same profile. Tour.getByID(0) is
            // dereferenced twice, so a tower with id 0 must exist for both transfers.
            case "journal":
                {
                    if (VarG.debug)
                    {
                        foreach (Tour tour in Tour.liste)
                        {
                            tour.desactiverInhibiteurs();
                        }
                        Camps.jeremie.energieMANAGER.sendTo(Tour.getByID(0).energieProfile, 70);
                        ActionsF.journalDecrypt.execution(true);
                        ActionsF.journalDecrypt.decryptageTaux = 70;
                        Camps.xana.energieMANAGER.sendTo(Tour.getByID(0).energieProfile, 70);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: triggers the xana camp's responsePresenceLG directly.
            case "harceler":
                {
                    if (VarG.debug)
                    {
                        Camps.xana.responsePresenceLG();
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: five separate executionMultiple calls with the keys "test" through
            // "test4", made in that order.
            case "bug":
                {
                    if (VarG.debug)
                    {
                        ActionsAnomalie.executionMultiple("test");
                        ActionsAnomalie.executionMultiple("test1");
                        ActionsAnomalie.executionMultiple("test2");
                        ActionsAnomalie.executionMultiple("test3");
                        ActionsAnomalie.executionMultiple("test4");
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "raz":
                {
                    break;
                }
            case "skid":
                {
                    if (VarG.debug)
                    {
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "fermer":
                {
                    if (VarG.debug)
                    {
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "clef":
                {
                    if (VarG.debug)
                    {
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "gagner":
            case "win":
                {
                    if (VarG.debug)
                    {
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: flips VarG.initDebugMer, so entering the command twice restores the
            // earlier value.
            case "debugmer":
                {
                    if (VarG.debug)
                    {
                        VarG.initDebugMer = !VarG.initDebugMer;
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only. This one-letter label is matched as a whole string like any other. It
            // creates a "kankrelat" guide at CRDManager.c("banquise", 2), with 0 and true as the
            // last two arguments.
            case "a":
                {
                    if (VarG.debug)
                    {
                        LyokoGuide.create("kankrelat", CRDManager.c("banquise", 2), 0, true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: same as "a" but creates an "odd" guide at the same banquise coordinate.
            case "b":
                {
                    if (VarG.debug)
                    {
                        LyokoGuide.create("odd", CRDManager.c("banquise", 2), 0, true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: calls GameScene.tagAerianPaths with no arguments.
            case "d":
                {
                    if (VarG.debug)
                    {
                        GameScene.tagAerianPaths();
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: points GameScene.gVirtData.territoire at carthage, then creates four
            // guides at the "limite" coordinate of desert, foret and montagne. Two of them are
            // placed at the same montagne coordinate.
            case "limites":
                {
                    if (VarG.debug)
                    {
                        GameScene.gVirtData.territoire = VarG.carthage;
                        LyokoGuide.create("ulrich", CRDManager.c("desert", "limite"), 0, true);
                        LyokoGuide.create("aelita", CRDManager.c("foret", "limite"), 0, true);
                        LyokoGuide.create("yumi", CRDManager.c("montagne", "limite"), 0, true);
                        LyokoGuide.create("odd", CRDManager.c("montagne", "limite"), 0, true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }

            // Debug only: the territory is set before the guide is created, here carthage with the
            // "arena" coordinate.
            case "ulrich":
                {
                    if (VarG.debug)
                    {
                        GameScene.gVirtData.territoire = VarG.carthage;
                        LyokoGuide.create("ulrich", CRDManager.c("carthage", "arena"), 0, true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: same order as "ulrich", setting the territory to montagne before
            // creating the guide at its "tour1" coordinate.
            case "yumi":
                {
                    if (VarG.debug)
                    {
                        GameScene.gVirtData.territoire = VarG.montagne;
                        LyokoGuide.create("yumi", CRDManager.c("montagne", "tour1"), 0, true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only. Each warrior in LyokoGuerrier.liste for which isVirt is true gets PV 100
            // and AP 8 on its guide. The matching regain animation plays on the com card found by
            // numero_Ca, but only when hasComCarte is true. Warriors that are not virtualised are
            // skipped untouched. The second hasComCarte test is written as continue, but as the
            // loop's last step it acts like a plain if.
            case "heal":
                {
                    if (VarG.debug)
                    {
                        foreach (LyokoGuerrier guerrier in LyokoGuerrier.liste)
                        {
                            if (!guerrier.isVirt())
                            {
                                continue;
                            }
                            guerrier.getGuide().PV = 100;
                            if (guerrier.getGuide().hasComCarte())
                            {
                                ActionsComCarte.getByID(guerrier.getGuide().numero_Ca).AnimregainPV();
                            }
                            guerrier.getGuide().AP = 8;
                            if (!guerrier.getGuide().hasComCarte())
                            {
                                continue;
                            }
                            ActionsComCarte.getByID(guerrier.getGuide().numero_Ca).AnimregainAP();
                        }
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: ends the game through GameScene.gameOver with an empty string, true and
            // false.
            case "gameover":
                {
                    if (VarG.debug)
                    {
                        GameScene.gameOver(string.Empty, true, false);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "yumiv":
                {
                    if (VarG.debug)
                    {
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "etape":
                {
                    if (VarG.debug)
                    {
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: destroys VarG.MV_lyoko with immediat false. MondeVirtuel.detruire passes
            // that flag to each of its territories and then sets indispo.
            case "detruire":
                {
                    if (VarG.debug)
                    {
                        VarG.MV_lyoko.detruire(false);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only. This case and the next seven follow one pattern: open the virtual map,
            // call locstart with one territory's coordinate, then create or destroy that territory
            // with immediate false. The last letter of the label picks the territory: d for
            // desert, c for carthage, m for montagne, f for foret.
            case "created":
                {
                    if (VarG.debug)
                    {
                        ActionsF.carteVirtuelle.execution(true);
                        ActionsF.carteVirtuelle.locstart(CRDManager.c("desert"));
                        VarG.desert.create(false);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: destroy counterpart of "created"; it also opens the map at the desert
            // coordinate first, and passes null as the second argument, as MondeVirtuel.detruire
            // does.
            case "detruired":
                {
                    if (VarG.debug)
                    {
                        ActionsF.carteVirtuelle.execution(true);
                        ActionsF.carteVirtuelle.locstart(CRDManager.c("desert"));
                        VarG.desert.detruire(false, null);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "createc":
                {
                    if (VarG.debug)
                    {
                        ActionsF.carteVirtuelle.execution(true);
                        ActionsF.carteVirtuelle.locstart(CRDManager.c("carthage"));
                        VarG.carthage.create(false);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "detruirec":
                {
                    if (VarG.debug)
                    {
                        ActionsF.carteVirtuelle.execution(true);
                        ActionsF.carteVirtuelle.locstart(CRDManager.c("carthage"));
                        VarG.carthage.detruire(false, null);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "createm":
                {
                    if (VarG.debug)
                    {
                        ActionsF.carteVirtuelle.execution(true);
                        ActionsF.carteVirtuelle.locstart(CRDManager.c("montagne"));
                        VarG.montagne.create(false);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "detruirem":
                {
                    if (VarG.debug)
                    {
                        ActionsF.carteVirtuelle.execution(true);
                        ActionsF.carteVirtuelle.locstart(CRDManager.c("montagne"));
                        VarG.montagne.detruire(false, null);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "createf":
                {
                    if (VarG.debug)
                    {
                        ActionsF.carteVirtuelle.execution(true);
                        ActionsF.carteVirtuelle.locstart(CRDManager.c("foret"));
                        VarG.foret.create(false);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "detruiref":
                {
                    if (VarG.debug)
                    {
                        ActionsF.carteVirtuelle.execution(true);
                        ActionsF.carteVirtuelle.locstart(CRDManager.c("foret"));
                        VarG.foret.detruire(false, null);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: the label contains a capital E and matching is case-sensitive, so only
            // that exact spelling opens ActionsF.hopperEncrypt.
            case "hopperEncrypt":
                {
                    if (VarG.debug)
                    {
                        ActionsF.hopperEncrypt.execution(true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: sets decryptageTaux to 100 and tourDecryptage_IDuniv to 0 before opening
            // the decrypt action. "17" opens the same action without presetting either, and
            // "journal" sets the rate to 70 only after opening it.
            case "decrypte":
                {
                    if (VarG.debug)
                    {
                        ActionsF.journalDecrypt.decryptageTaux = 100;
                        ActionsF.journalDecrypt.tourDecryptage_IDuniv = 0;
                        ActionsF.journalDecrypt.execution(true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: calls rendreInconscient(1, 30f) on each virtualised warrior whose
            // T_Inconscient timer is not already running. A second use therefore leaves running
            // timers as they are.
            case "inconscient":
                {
                    if (VarG.debug)
                    {
                        foreach (LyokoGuerrier guerrier in LyokoGuerrier.liste)
                        {
                            if (!guerrier.isVirt())
                            {
                                continue;
                            }
                            if (guerrier.T_Inconscient.IsRunning())
                            {
                                continue;
                            }
                            guerrier.rendreInconscient(1, 30f);
                        }
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: the reverse filter of "inconscient", calling reveiller only for
            // virtualised warriors whose T_Inconscient timer is running.
            case "reveil":
                {
                    if (VarG.debug)
                    {
                        foreach (LyokoGuerrier guerrier in LyokoGuerrier.liste)
                        {
                            if (!guerrier.isVirt())
                            {
                                continue;
                            }
                            if (!guerrier.T_Inconscient.IsRunning())
                            {
                                continue;
                            }
                            guerrier.reveiller();
                        }
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: sets one ADN state on each of four warriors, using the fixed indexes 1,
            // 2, 3 and 5, all with false.
            case "6":
                {
                    if (VarG.debug)
                    {
                        VarG.ulrich.set_ADN_state(1, false);
                        VarG.odd.set_ADN_state(2, false);
                        VarG.aelita.set_ADN_state(3, false);
                        VarG.yumi.set_ADN_state(5, false);

                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: creates the guide at ulrich's coordinate only when ulrich is
            // virtualised. Otherwise nothing happens, and since the gate passed, no error is shown
            // either.
            case "poly":
                {
                    if (VarG.debug)
                    {
                        if (VarG.ulrich.isVirt())
                        {
                            LyokoGuide.create("clone_polymorphe", CRDManager.c("ulrich"), 0, true);
                        }
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: opens marabounta, then scannerIndiv.
            case "7":
                {
                    if (VarG.debug)
                    {
                        ActionsF.marabounta.execution(true);
                        ActionsF.scannerIndiv.execution(true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: opens ActionsF.cryptoSmasher.
            case "8":
                {
                    if (VarG.debug)
                    {
                        ActionsF.cryptoSmasher.execution(true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: opens all three carteScannDiffer slots before loading any, then loads a
            // fixed warrior into each: slot 0 aelita, slot 1 odd, slot 2 ulrich.
            case "9":
                {
                    if (VarG.debug)
                    {
                        ActionsF.carteScannDiffer0.execution(true);
                        ActionsF.carteScannDiffer1.execution(true);
                        ActionsF.carteScannDiffer2.execution(true);
                        ActionsF.carteScannDiffer0.charger(VarG.aelita);
                        ActionsF.carteScannDiffer1.charger(VarG.odd);
                        ActionsF.carteScannDiffer2.charger(VarG.ulrich);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: stops effacement on every warrior in LyokoGuerrier.liste whose
            // frontiereProfil reports it active. Unlike most warrior loops here, it has no isVirt
            // filter.
            case "frontend":
                {
                    if (VarG.debug)
                    {
                        foreach (LyokoGuerrier guerrier in LyokoGuerrier.liste)
                        {
                            if (guerrier.frontiereProfil.effacementActif)
                            {
                                guerrier.frontiereProfil.stopEffacement();
                            }
                        }
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug or beta: creates four guides on montagne at coordinates 1, 5, 6 and 9. The
            // first gets 3 as the third argument and the others get 1.
            case "monstres":
                {
                    if ((VarG.debug || VarG.debugBETA))
                    {
                        LyokoGuide.create("kankrelat", CRDManager.c("montagne", 1), 3, true);
                        LyokoGuide.create("frolion", CRDManager.c("montagne", 5), 1, true);
                        LyokoGuide.create("megatank", CRDManager.c("montagne", 6), 1, true);
                        LyokoGuide.create("frolion", CRDManager.c("montagne", 9), 1, true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: hands journalJeremie to executeOrClose rather than execution.
            case "video":
                {
                    if (VarG.debug)
                    {
                        ActionsF.journalJeremie.executeOrClose();
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: writes a log line, then calls activerTour(1, false) on the jeremie camp.
            case "jeremie":
                {
                    if (VarG.debug)
                    {
                        UnityEngine.Debug.Log("JEREMIE");
                        Camps.jeremie.activerTour(1, false);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: calls the same method on the xana camp, but passes true as the second
            // argument and writes no log line.
            case "attaque":
                {
                    if (VarG.debug)
                    {
                        Camps.xana.activerTour(1, true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: same call on the hopper camp with tower argument 2 and false.
            case "hopper":
                {
                    if (VarG.debug)
                    {
                        Camps.hopper.activerTour(2, false);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: the same inhibitor loop that "journal" runs as its first step, with
            // nothing after it.
            case "16":
                {
                    if (VarG.debug)
                    {
                        foreach (Tour tour in Tour.liste)
                        {
                            tour.desactiverInhibiteurs();
                        }
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: opens journalDecrypt with whatever decryptageTaux and tower id it
            // already holds, since nothing is preset here.
            case "17":
                {
                    if (VarG.debug)
                    {
                        ActionsF.journalDecrypt.execution(true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: deactivates towers through a single Tour.desactiverAll call.
            case "18":
                {
                    if (VarG.debug)
                    {
                        Tour.desactiverAll();
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug or beta: uses the same filter as "inconscient", virtualised with the timer not
            // running, then calls xanatifier(false) on each warrior that passes.
            case "xanatifier":
                {
                    if ((VarG.debug || VarG.debugBETA))
                    {
                        foreach (LyokoGuerrier guerrier in LyokoGuerrier.liste)
                        {
                            if (!guerrier.isVirt())
                            {
                                continue;
                            }
                            if (guerrier.T_Inconscient.IsRunning())
                            {
                                continue;
                            }
                            guerrier.xanatifier(false);
                        }
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "gardien":
                {
                    if (VarG.debug)
                    {
                        if (VarG.aelita.isVirt())
                        {
                        }
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: calls the xana camp's verifContinuelle directly.
            case "x":
                {
                    if (VarG.debug)
                    {
                        Camps.xana.verifContinuelle();
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only, also reachable as "m". The placement is chosen in order: on aelita when
            // she is virtualised and her territory is not carthage; else on ulrich if he is
            // virtualised; else at carthage's "frameInterface" coordinate. For example, aelita
            // virtualised inside carthage with ulrich not virtualised ends at the interface
            // coordinate.
            case "m":
            case "meduse":
                {
                    if (VarG.debug)
                    {
                        UnityEngine.Debug.Log("DEBUG_meduse");
                        if (VarG.aelita.isVirt() && VarG.aelita.getGuide().getTerritoire() != VarG.carthage)
                        {
                            UnityEngine.Debug.Log("creation d\'une meduse sur aelita");
                            LyokoGuide.create("meduse", CRDManager.c("aelita"), 0, true);
                        }
                        else
                        {
                            UnityEngine.Debug.Log("creation d\'une meduse sur ulrich ou dans carthage");
                            if (VarG.ulrich.isVirt())
                            {
                                LyokoGuide.create("meduse", CRDManager.c("ulrich"), 0, true);
                            }
                            else
                            {
                                LyokoGuide.create("meduse", CRDManager.c("carthage", "frameInterface"), 0, true);
                            }
                        }
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug or beta: calls setInDevirt with four false flags on each of the four warriors.
            case "kill":
                {
                    if ((VarG.debug || VarG.debugBETA))
                    {
                        VarG.aelita.setInDevirt(false, false, false, false);
                        VarG.odd.setInDevirt(false, false, false, false);
                        VarG.yumi.setInDevirt(false, false, false, false);
                        VarG.ulrich.setInDevirt(false, false, false, false);
                        // Runs after the four warriors are handled, calling dematerialiser(false)
                        // on overbike, overboard and overwing.
                        ActionsF.overbike.dematerialiser(false);
                        ActionsF.overboard.dematerialiser(false);
                        ActionsF.overwing.dematerialiser(false);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug only: handles odd alone with the same four false flags as "kill"; the three
            // cases after it do the same for yumi, ulrich and aelita.
            case "killodd":
                {
                    if (VarG.debug)
                    {
                        VarG.odd.setInDevirt(false, false, false, false);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "killyumi":
                {
                    if (VarG.debug)
                    {
                        VarG.yumi.setInDevirt(false, false, false, false);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "killulrich":
                {
                    if (VarG.debug)
                    {
                        VarG.ulrich.setInDevirt(false, false, false, false);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "killaelita":
                {
                    if (VarG.debug)
                    {
                        VarG.aelita.setInDevirt(false, false, false, false);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug or beta, in two passes: first it devirtualises guides of camp 0, then it
            // deactivates active towers whose activation is "xana".
            case "killxana":
                {
                    if ((VarG.debug || VarG.debugBETA))
                    {

                        // Goes from the last index down and takes only guides that are not
                        // recyclable and not in creation or destruction. If devirtualiser removes
                        // an entry from LyokoGuide.liste, the indices still to visit do not shift.
                        for (int j = LyokoGuide.liste.Count - 1; j >= 0; j--)
                        {
                            if (!LyokoGuide.liste[j].recyclable && !LyokoGuide.liste[j].enCreationDestruction && LyokoGuide.liste[j].camp == 0)
                            {
                                LyokoGuide.liste[j].devirtualiser(false);
                            }
                        }

                        // FindAll returns a new list, so desactiver("lyoko") can change which
                        // towers are active without disturbing this loop.
                        List<Tour> tourxana = Tour.getListeToursActives().FindAll((x) => x.activation=="xana");
                        foreach (Tour tour in tourxana)
                        {
                            tour.desactiver("lyoko");
                        }

                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug or beta. "cu", "co", "cy" and "ca" each create a guide at one warrior's
            // coordinate with 1 as the third argument; CRDManager.c names the warrior.
            case "cu":
                {
                    if ((VarG.debug || VarG.debugBETA))
                    {
                        LyokoGuide.create("kankrelat", CRDManager.c("ulrich"), 1, true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "co":
                {
                    if ((VarG.debug || VarG.debugBETA))
                    {
                        // Same pattern at odd's coordinate, creating a "manta" guide.
                        LyokoGuide.create("manta", CRDManager.c("odd"), 1, true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "cy":
                {
                    if ((VarG.debug || VarG.debugBETA))
                    {
                        // The returned guide is kept so the second create can take its coordinate
                        // through CRDManager.c(lg), placing the "krabe" at the first guide's
                        // coordinate.
                        LyokoGuide lg = LyokoGuide.create("kankrelat", CRDManager.c("yumi"), 1, true);
                        LyokoGuide.create("krabe", CRDManager.c(lg), 1, true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            case "ca":
                {
                    if ((VarG.debug || VarG.debugBETA))
                    {
                        LyokoGuide.create("rampant", CRDManager.c("aelita"), 1, true);
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Debug or beta: calls carteVirtuelle.execution(false), then creates a guide named
            // after each qualifying warrior at montagne coordinate 1.
            case "lyokow":
                {
                    if ((VarG.debug || VarG.debugBETA))
                    {
                        ActionsF.carteVirtuelle.execution(false);
                        foreach (LyokoGuerrier guerrier in LyokoGuerrier.liste)
                        {
                            // The ternary yields false as soon as any exclusion holds: one of the
                            // three listed names, isDisponible false, or any of isVirt, isFront,
                            // isTransf, isInDevirt or isPerdu true. Otherwise it yields
                            // !isScann(), so a warrior is created only when available, in none of
                            // those states and not scanned.
                            if ((guerrier.nom == "franz hopper" || guerrier.nom == "william" || guerrier.nom == "jeremie" || !guerrier.isDisponible() || guerrier.isVirt() || guerrier.isFront() || guerrier.isTransf() || guerrier.isInDevirt() || guerrier.isPerdu() ? false : !guerrier.isScann()))
                            {
                                LyokoGuide.create(guerrier.nom, CRDManager.c("montagne", 1), 0, true);
                            }
                        }
                    }
                    else
                    {
                        OtherCommands.affErreur();
                    }
                    break;
                }
            // Unmatched commands end here with no message, unlike gated commands that fail their
            // check and call affErreur.
            default:
                {
                    break;
                }
		}
	}
	
	


	

	/// <summary>
	/// Shows the message keyed "commandFalse" through MSG.aff; every gated case calls it from its
	/// failure branch.
	/// </summary>
	public static void affErreur()
	{
		MSG.aff("commandFalse");
	}
}

/*
 * Drives the energy transfer window. onOpenStarted clears the target labels and parks the tower
 * and base animations on their first frame. cibler then sets a LyokoElement as the target and
 * fills the labels, and extraire or envoyer play the extract or send animations and sounds.
 * extraire and envoyer act only when the target's elementType is Tour; any other target is dropped
 * and the labels emptied. updateBarreEnergie scales the green bar from the jeremie energy
 * manager's tauxACTUEL against maxE.
 */
using UnityEngine;

// --------------------------------------------------------------	
// Energie Transfert Window	
// Gerer la fenêtre de Transfert d'Energie	
// UK : Manage the Power Transfer window	
// --------------------------------------------------------------		

public class ActionsEnergieTransfert : ActionsF
{

    public FEnergieTransfertPrefab graph;
    public LyokoElement cibleTransfert;

    /// <summary>
    /// Divisor for the energy bar. A tauxACTUEL of 5000 gives a fillAmount of 0.5, and 10000 fills
    /// the bar.
    /// </summary>
    public int maxE = 10000;

    public ActionsEnergieTransfert(
                                 string REFfcp = "",
                                 float crdX = 0.0f,
                                 float crdY = 0.0f,
                                 string Nfenetre = "unnamed",
                                 bool LYOKOCONNECTneed = false,
                                 int sizeX = 0,
                                 int sizeY = 0
                                 ) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {

    }


    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        graph = fenetreGameObject.GetComponent<FEnergieTransfertPrefab>();
    }

    public override void onCloseFinished()
    {
        // With the target dropped, extraire and envoyer only empty the labels until cibler is
        // called again.
        cibleTransfert = null;
    }

    public override void onOpenStarted()
    {
        graph.TXTsector.text = string.Empty;
        graph.TXTcible.text = string.Empty;
        cibleTransfert = null;

        // Setting speed to 1, playing from normalized time 0 and then setting speed to 0 leaves
        // the animator stopped on the clip's first frame. extraire or envoyer set the speed back
        // to 1 later.
        graph.fondTour.speed = 1.0f;
        graph.fondTour.Play("energieTourSend", -1, 0.0f);
        graph.fondTour.speed = 0.0f;

        // AnimationBase
        graph.mainAnm.speed = 1.0f;
        graph.mainAnm.Play("EnergieTransferBaseAnm", -1, 0.0f);
        graph.mainAnm.speed = 0.0f;

        graph.toile.Raz(false);
    }

    public override void onOpenFinished()
    {

    }

    public void updateBarreEnergie()
    {
        if (etat == 1 || etat == 2)
        {
            // The float cast matters: integer division would give 0 for every rate below maxE,
            // leaving the bar empty.
            graph.barreVerte.fillAmount = ((float)Camps.jeremie.energieMANAGER.tauxACTUEL / maxE);
        }
    }

    public void cibler(LyokoElement e)
    {
        // When etat is 0 the target is left as it was and only the msg_pas_init_sansNom message
        // appears.
        if (etat != 0)
        {
            // The base animation restarts from its beginning at normal speed each time a target is
            // chosen.
            graph.mainAnm.speed = 1.0f;
            graph.mainAnm.Play("EnergieTransferBaseAnm", -1, 0.0f);

            audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonEnergyTransfertZoom);

            cibleTransfert = e;

            if (cibleTransfert.elementType == ElementTypes.Tour)
            {
                // Sector numbers are shown one-based: an ID_de_secteur of 0 is displayed as 1.
                MSG.aff2(MSG.getWord("configTransfertTour") + " " + (cibleTransfert.GetComponent<Tour>().ID_de_secteur + 1));
            }

            majTXTcible();
        }
        else
        {
            GameScene.gProcedures.msg_pas_init_sansNom();
        }
    }

    private void majTXTcible()
    {
        // Labels are filled only for a tower target; a null target or any other element type
        // empties both.
        if (cibleTransfert != null && cibleTransfert.elementType == ElementTypes.Tour)
        {
            graph.TXTcible.text = MSG.getWord("tour") + " " + (cibleTransfert.GetComponent<Tour>().ID_de_secteur + 1);
            graph.TXTsector.text = cibleTransfert.GetComponent<Tour>().getTerritoire().getNomTraduit();
        }
        else
        {
            graph.TXTcible.text = string.Empty;
            graph.TXTsector.text = string.Empty;
        }
    }

    public void extraire()
    {
        // A null or non-tower target is cleared and the labels emptied, with no animation or
        // sound.
        if (cibleTransfert != null && cibleTransfert.elementType == ElementTypes.Tour)
        {
            pushFront();

            graph.fondTour.speed = 1.0f;
            graph.fondTour.Play("energieTourExtract", -1, 0.0f);

            // The reverse clips start at normalized time 1, their end, while envoyer starts the
            // forward clips at 0.
            graph.case1.Play("energieCase1AnmReverse", -1, 1);
            graph.case2.Play("energieCase2AnmReverse", -1, 1);
            audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonEnergyDescend);
            graph.toile.Raz(true);
        }
        else
        {
            cibleTransfert = null;
            majTXTcible();
        }
    }

    public void envoyer()
    {
        if (cibleTransfert != null && cibleTransfert.elementType == ElementTypes.Tour)
        {
            pushFront();

            graph.fondTour.speed = 1.0f;
            graph.fondTour.Play("energieTourSend", -1, 0.0f);

            graph.case1.Play("energieCase1Anm", -1, 0);
            graph.case2.Play("energieCase2Anm", -1, 0);
            audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonEnergyMonte);
            graph.toile.Complete(true);
        }
        else
        {
            cibleTransfert = null;
            majTXTcible();
        }
    }

}

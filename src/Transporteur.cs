/*
 * Static state for moving virtualised warriors between carthage and surface territories. appel
 * checks that both procedures are initialised and that no run is active, then either loads every
 * ready warrior on carthage for a trip to the requested territory, or, when carthage itself is
 * requested, hands over to searchLG_atLimite. That picks the first surface territory holding a
 * ready warrior and loads all ready warriors there. arriver unloads both lists at the destination,
 * and actif blocks further calls to appel until fin or raz clears it.
 */
using System.Collections.Generic;

public class Transporteur
{
    /// <summary>
    /// Warriors loaded by searchLG_atLimite for a trip to carthage; cleared at each new search and
    /// by raz.
    /// </summary>
    public static List<LyokoGuerrier> lgToCarthage = new List<LyokoGuerrier>();
    /// <summary>
    /// Warriors loaded on carthage by appel; cleared at each appel and by raz.
    /// </summary>
    public static List<LyokoGuerrier> lgToSurface = new List<LyokoGuerrier>();
    public static bool entreDeux = false;
    public static bool actif = false;

    /// <summary>
    /// Clears both lists and flags before closing the transporteur, so any warriors still listed
    /// are dropped without getOutTransporteur being called.
    /// </summary>
    public static void raz()
    {
        Transporteur.actif = false;
        Transporteur.entreDeux = false;
        Transporteur.lgToSurface.Clear();
        Transporteur.lgToCarthage.Clear();
        ActionsF.transporteur.fermer();
    }

    public static void appel(Territoire territoire)
    {
        if (GameScene.gProcedures.carthageAccess.etat)
        {
            if (GameScene.gProcedures.transp.etat)
            {
                // actif is set only when warriors were actually found, so a call that finds none
                // leaves the transporteur free for the next one.
                if (!Transporteur.actif)
                {
                    bool lgTrouve = false;
                    Transporteur.lgToSurface.Clear();
                    if (territoire != VarG.carthage)
                    {
                        foreach (LyokoGuerrier lg in LyokoGuerrier.liste)
                        {
                            // A warrior qualifies when it is virtualised, ready, not already
                            // inside and standing on carthage; each one found is put inside
                            // straight away.
                            if (lg.isVirt() && lg.isReadyForTransporteur() && !lg.isInTransporteur() && lg.getGuide().getTerritoire() == VarG.carthage)
                            {
                                lgTrouve = true;
                                lg.getGuide().getInTransporteur();
                                Transporteur.lgToSurface.Add(lg);
                            }
                        }
                        if (lgTrouve)
                        {
                            Transporteur.actif = true;
                            ActionsF.transporteur.envoyer(VarG.carthage, territoire, false);
                        }
                        else
                        {
                            MSG.aff("transpImpoCarthage");
                            ActionsAnomalie.executionMultiple("transpInutile");
                        }
                    }
                    else
                    {
                        // This branch only checks that some surface warrior is ready; choosing the
                        // territory and loading are left to searchLG_atLimite.
                        lgTrouve = false;
                        foreach (LyokoGuerrier lg in LyokoGuerrier.liste)
                        {
                            if (lg.isVirt() && lg.isReadyForTransporteur() && !lg.isInTransporteur() && lg.isOnTerritoireDeSurface())
                            {
                                lgTrouve = true;
                                break;
                            }
                        }
                        if (lgTrouve)
                        {
                            Transporteur.actif = true;
                            Transporteur.searchLG_atLimite();
                        }
                        else
                        {
                            MSG.aff("transpImpoSurface");
                            ActionsAnomalie.executionMultiple("transpInutile");
                        }
                    }
                }
                else
                {
                    UnityEngine.Debug.Log("transporteur déjà actif");
                }
            }
            else
            {
                GameScene.gProcedures.transp.msg_pas_init();
            }
        }
        else
        {
            GameScene.gProcedures.carthageAccess.msg_pas_init();
        }
    }

    /// <summary>
    /// Each call serves a single surface territory: the first ready warrior found fixes it, and
    /// every ready warrior on that territory is loaded and sent to carthage. When none remain, fin
    /// ends the run.
    /// </summary>
    public static void searchLG_atLimite()
    {
        Transporteur.lgToCarthage.Clear();
        bool lgTrouve = false;
        Territoire territoire = null;
        foreach (LyokoGuerrier lg in LyokoGuerrier.liste)
        {
            if (lg.isVirt() && lg.isReadyForTransporteur() && !lg.isInTransporteur() && lg.isOnTerritoireDeSurface())
            {
                lgTrouve = true;
                territoire = lg.getGuide().getTerritoire();
                break;
            }
        }
        if (lgTrouve)
        {
            foreach (LyokoGuerrier lg in LyokoGuerrier.liste)
            {
                if (lg.isVirt() && lg.isReadyForTransporteur() && !lg.isInTransporteur() && lg.getGuide().getTerritoire() == territoire)
                {
                    lg.getGuide().getInTransporteur();
                    Transporteur.lgToCarthage.Add(lg);
                }
            }
            ActionsF.transporteur.envoyer(territoire, VarG.carthage, true);
        }
        else
        {
            Transporteur.fin();
        }
    }

    public static void fin()
    {
        UnityEngine.Debug.Log("fini - a pu de lyokoguerriers à aller chercher");
        Transporteur.actif = false;
        ActionsF.transporteur.majDot();
        ActionsF.transporteur.endAnim();
        if (ActionsF.transporteur.autoFermeture)
        {
            ActionsF.transporteur.fermer();
        }
    }

    /// <summary>
    /// Unloads both lists at secteur without clearing them, so they still hold the warriors until
    /// the next appel, search or raz; finish true also ends the run.
    /// </summary>
    public static void arriver(Territoire secteur, bool finish = false)
    {
        Transporteur.entreDeux = false;
        foreach (LyokoGuerrier lg in Transporteur.lgToCarthage)
        {
            lg.getGuide().getOutTransporteur(secteur);
        }
        foreach (LyokoGuerrier lg in Transporteur.lgToSurface)
        {
            lg.getGuide().getOutTransporteur(secteur);
        }
        ActionsF.transporteur.majDot();
        if (finish)
        {
            Transporteur.fin();
        }
    }
}

using System.Collections.Generic;

public class Transporteur
{
    public static List<LyokoGuerrier> lgToCarthage = new List<LyokoGuerrier>();
    public static List<LyokoGuerrier> lgToSurface = new List<LyokoGuerrier>();
    public static bool entreDeux = false;
    public static bool actif = false;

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
                if (!Transporteur.actif)
                {
                    bool flag = false;
                    Transporteur.lgToSurface.Clear();
                    if (territoire != VarG.carthage)
                    {
                        using (List<LyokoGuerrier>.Enumerator enumerator = LyokoGuerrier.liste.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                LyokoGuerrier current = enumerator.Current;
                                if (current.isVirt() && current.isReadyForTransporteur() && !current.isInTransporteur() && current.getGuide().getTerritoire() == VarG.carthage)
                                {
                                    flag = true;
                                    current.getGuide().getInTransporteur();
                                    Transporteur.lgToSurface.Add(current);
                                }
                            }
                        }
                        if (flag)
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
                        flag = false;
                        using (List<LyokoGuerrier>.Enumerator enumerator2 = LyokoGuerrier.liste.GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                LyokoGuerrier current2 = enumerator2.Current;
                                if (current2.isVirt() && current2.isReadyForTransporteur() && !current2.isInTransporteur() && current2.isOnTerritoireDeSurface())
                                {
                                    flag = true;
                                    break;
                                }
                            }
                        }
                        if (flag)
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

    public static void searchLG_atLimite()
    {
        Transporteur.lgToCarthage.Clear();
        bool flag = false;
        Territoire territoire = null;
        using (List<LyokoGuerrier>.Enumerator enumerator = LyokoGuerrier.liste.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                LyokoGuerrier current = enumerator.Current;
                if (current.isVirt() && current.isReadyForTransporteur() && !current.isInTransporteur() && current.isOnTerritoireDeSurface())
                {
                    flag = true;
                    territoire = current.getGuide().getTerritoire();
                    break;
                }
            }
        }
        if (flag)
        {
            using (List<LyokoGuerrier>.Enumerator enumerator2 = LyokoGuerrier.liste.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    LyokoGuerrier current2 = enumerator2.Current;
                    if (current2.isVirt() && current2.isReadyForTransporteur() && !current2.isInTransporteur() && current2.getGuide().getTerritoire() == territoire)
                    {
                        current2.getGuide().getInTransporteur();
                        Transporteur.lgToCarthage.Add(current2);
                    }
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

    public static void arriver(Territoire secteur, bool finish = false)
    {
        Transporteur.entreDeux = false;
        using (List<LyokoGuerrier>.Enumerator enumerator = Transporteur.lgToCarthage.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                LyokoGuerrier current = enumerator.Current;
                current.getGuide().getOutTransporteur(secteur);
            }
        }
        using (List<LyokoGuerrier>.Enumerator enumerator2 = Transporteur.lgToSurface.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                LyokoGuerrier current2 = enumerator2.Current;
                current2.getGuide().getOutTransporteur(secteur);
            }
        }
        ActionsF.transporteur.majDot();
        if (finish)
        {
            Transporteur.fin();
        }
    }
}

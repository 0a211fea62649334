/*
 * Drives the materialisation window of one overvehicle. execution checks the request and opens the
 * window. The open callbacks freeze or start the mater animations and decide whether materialising
 * is allowed, endAnimMater pays the upkeep and spawns the vehicle's guide, and dematerialiser with
 * dematerSuite take it down. Each instance shares materialisation flags with the Overvehicule held
 * in link, and the static liste hands out the three names in the order instances are initialised.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ActionsOvervehicule : ActionsF
{
	public string nom = string.Empty;

	public FOvervehiculePrefab graph;

	public int numero;

	public LyokoGuerrier LGRef;

	/// <summary>
	/// Riders are kept as warrior names, and getConducteur treats index 0 as the driver.
	/// </summary>
	public List<string> utilisateurListe = new List<string>();

	public uint pv;

	public EnergieNeeder energieProfile;

	public Overvehicule link;

	/// <summary>
	/// dematerialiser sets this, and dematerSuite reads it and resets it to false.
	/// </summary>
	private bool dematerRvlp;

	public ActionsOvervehicule(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0)
		: base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
	{
	}

	private static List<string> namesAtInit = new List<string>();

	/// <summary>
	/// Holds every initialised instance and is cleared only by razAll; its count at init time
	/// decides each instance's name.
	/// </summary>
	public static List<ActionsOvervehicule> liste = new List<ActionsOvervehicule>();

	public override void initialisation(FContentPrefab fenetreGameObject)
	{
		graph = fenetreGameObject.GetComponent<FOvervehiculePrefab>();
		graph.init(this);
		graph.overvFill.SetActive(false);
		namesAtInit.Clear();
		namesAtInit.AddMany("overbike", "overboard", "overwing");
		// The nth instance initialised since the last razAll takes the nth name: with two already
		// listed, numero is 2 and nom is overwing. numero is read before this instance is added.
		numero = liste.Count;
		nom = namesAtInit[numero];
		liste.Add(this);
		link = Overvehicule.getByName(nom);
		energieProfile = new EnergieNeeder(nom, 0, string.Empty);
	}

	public static void razAll()
	{
		liste.Clear();
	}

	public static ActionsOvervehicule getByName(string nomOVERV)
	{
		// Returns the first instance with a matching name, or null when none matches.
		ActionsOvervehicule result = null;
		foreach (ActionsOvervehicule overv in liste)
		{
			if (overv.nom == nomOVERV)
			{
				result = overv;
				break;
			}
		}
		return result;
	}

	public override void onOpenStarted()
	{
		// When already materialised, the animations jump to their last frame (normalized time 1).
		// Otherwise the appear clip sits on frame 0 at speed 0 until onOpenFinished sets the speed
		// back to 1.
		if (link.materialisation)
		{
			link.materialisation_en_cours = false;
			graph.overvAnm.Play("mater" + nom + "Complete", -1, 1f);
			graph.overvMainAnm.Play("overvCompleteAnmStand", -1, 1f);
		}
		else
		{
			graph.overvAnm.Play("mater" + nom + "Appear", -1, 0f);
			graph.overvAnm.speed = 0f;
			graph.overvMainAnm.Play("overvCompleteAnmStand", -1, 0f);
		}
		graph.overvMask.Play("overv_mask" + nom);
	}

	public override void onCloseFinished()
	{
		link.dematerialisation_en_cours = false;
		link.materialisation_en_cours = false;
	}

	public static void faireSon()
	{
	}

	public override void onOpenFinished()
	{
		link.canMaterialize = true;
		// Materialising is refused only on Carthage outside the vehicle zone. canMaterialize then
		// stays false, and dematerSuite later closes the window.
		if (LGRef.getGuide().getTerritoire() == VarG.carthage && !LGRef.getGuide().isInZoneForVehicle())
		{
			link.canMaterialize = false;
			ActionsAnomalie.executionMultiple("overvehicle");
			MSG.aff2(MSG.getWord("Mmater") + " " + nom);
		}
		else
		{
			link.canMaterialize = true;
			switch (nom)
			{
			case "overbike":
				graph.overFillIMG.sprite = graph.overbikeFill;
				graph.overNameIMG.sprite = graph.overbikeName;
				break;
			case "overboard":
				graph.overFillIMG.sprite = graph.overboardFill;
				graph.overNameIMG.sprite = graph.overboardName;
				break;
			case "overwing":
				graph.overFillIMG.sprite = graph.overwingFill;
				graph.overNameIMG.sprite = graph.overwingName;
				break;
			}
			graph.overvMask.Play("overv_mask" + nom);
			graph.overvMainAnm.Play("overvCompleteAnm", -1, 0f);
			graph.overvAnm.speed = 1f;
			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonOvervMater);
			MSG.aff2(MSG.getWord("Mmater") + " " + nom);
		}
		// This is set in both branches, even when canMaterialize is false.
		link.materialisation_en_cours = true;
	}

	public static void autoCreate()
	{
		// When Aelita is alone on the territory, she gets the first free vehicle in the order
		// overwing, overbike, overboard. Otherwise each vehicle is requested for its fixed warrior
		// with error messages off.
		if (VarG.aelita.isVirt() && VarG.aelita.isOnly_JeremieWarrior_OnTerritoire())
		{
			if (!VarG.overwing.isUsed())
			{
				ActionsF.overwing.execution("aelita", false);
			}
			else if (!VarG.overbike.isUsed())
			{
				ActionsF.overbike.execution("aelita", false);
			}
			else if (!VarG.overboard.isUsed())
			{
				ActionsF.overboard.execution("aelita", false);
			}
			else
			{
				MSG.aff2(MSG.getWord("indispo") + ": " + MSG.getWord("vehiculesTousPris"));
			}
		}
		else
		{
			ActionsF.overboard.execution("odd", false);
			ActionsF.overbike.execution("ulrich", false);
			ActionsF.overwing.execution("yumi", false);
		}
	}

	private void endAnimDemater()
	{
		fermer();
		link.dematerialisation_en_cours = false;
		link.materialisation_en_cours = false;
		link.materialisation = false;
	}

	public bool conducteurExistant()
	{
		if (utilisateurListe.Count > 0)
		{
			return true;
		}
		return false;
	}

	public void addLG(string a)
	{
		utilisateurListe.Add(a);
	}

	public void removeLG(string a)
	{
		utilisateurListe.Remove(a);
	}

	public void leaveAllConducteur()
	{
		// Names for which identifierGuide returns 999 are skipped, but Clear still removes them.
		for (int i = 0; i < utilisateurListe.Count; i++)
		{
			int idGuide = LyokoGuide.identifierGuide(utilisateurListe[i]);
			if (idGuide != 999)
			{
				LyokoGuide.getByID(idGuide).descendre_vehicule(false);
			}
		}
		utilisateurListe.Clear();
	}

	public string getConducteur()
	{
		// This throws when no driver is listed, so check conducteurExistant first.
		return utilisateurListe[0].ToString();
	}

	public void dematerialiser(bool rvlp)
	{
		Debug.Log("..délink.materialisation " + nom);
		dematerRvlp = rvlp;
		Debug.Log("notes " + link.isMater() + " " + link.dematerialisation_en_cours);
		// The vehicle's guide is devirtualised only when the vehicle is materialised and not
		// already dematerialising, so repeated calls do nothing.
		if (link.isMater() && !link.dematerialisation_en_cours)
		{
			link.getGuide().devirtualiser(false);
		}
	}

	public void dematerSuite()
	{
		leaveAllConducteur();
		link.dematerialisation_en_cours = true;
		Overvehicule.getByName(nom).remove3D_UHD();
		energieProfile.rendreEnergie(true, true);
		// With dematerRvlp, the animations are reset and the state is cleared silently. Otherwise
		// a message and sound play, and a refused window is closed. pv returns to 0 either way.
		if (dematerRvlp)
		{
			onOpenStarted();
			link.materialisation = false;
			link.materialisation_en_cours = false;
			link.dematerialisation_en_cours = false;
			pv = 0u;
		}
		else
		{
			MSG.aff2(MSG.getWord("Mdemater") + " " + nom);
			audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonOvervDemater);
			link.materialisation = false;
			link.materialisation_en_cours = false;
			link.dematerialisation_en_cours = false;
			pv = 0u;
			if (!link.canMaterialize)
			{
				fermer();
				link.canMaterialize = true;
			}
		}
		dematerRvlp = false;
	}

	public override bool askForEnergie()
	{
		return Camps.jeremie.energieMANAGER.hasEnoughEnergie(DepensesEnergetiques.overvehicule.maintien);
	}

	public void execution(string nomLG, bool withErrorMessage = true)
	{
		// The first failing check stops: window open, vehicle used, interface timer running, low
		// energy, existing driver (silent), then warrior state. withErrorMessage hides only the
		// in-use and warrior messages.
		if (etat != 0)
		{
			MSG.affDEJAinit(nom);
		}
		else if (link.isUsed())
		{
			if (withErrorMessage)
			{
				MSG.aff2(nom + " " + MSG.getWord("dejaMater"));
			}
		}
		else if (!ActionsF.carthageInterface.T_Intervale.IsRunning())
		{
			if (!askForEnergie())
			{
				MSG.aff("pasAssezEnergie");
			}
			else
			{
				if (conducteurExistant())
				{
					return;
				}
				LGRef = LyokoGuerrier.getByName(nomLG);
				if (!LGRef.isVirt())
				{
					if (withErrorMessage)
					{
						MSG.aff2(nomLG + " " + MSG.getWord("pasVirt") + ", " + nom + " " + MSG.getWord("pasMater"));
					}
				}
				else if (LGRef.controleXana)
				{
					if (withErrorMessage)
					{
						MSG.aff("ImpoXanatif");
					}
				}
				else if (LGRef.isInconscient())
				{
					if (withErrorMessage)
					{
						MSG.aff("ImpoInconscient");
					}
				}
				else if (LGRef.isInTransporteur())
				{
					if (withErrorMessage)
					{
						MSG.aff("ImpoTransporteur");
					}
				}
				else
				{
					ouvrir();
				}
			}
		}
		else
		{
			MSG.aff("impoInterfaceUtilisation");
		}
	}

	public void endAnimMater()
	{
		Debug.Log("endAnimMater");
		pv = 5u;
		link.materialisation_en_cours = false;
		graph.overvAnm.Play("mater" + nom + "Complete");
		// Upkeep energy is sent only here, when the mater animation ends.
		Camps.jeremie.energieMANAGER.sendTo(energieProfile, DepensesEnergetiques.overvehicule.maintien);
		LyokoGuide guide = LGRef.getGuide();
		// For a falling warrior, the vehicle guide spawns 10 units below. If the warrior has no
		// vehicle, it is mounted there and the vehicle's gravity is turned off.
		if (guide.enChute)
		{
			LyokoGuide guideVehicule = LyokoGuide.create(nom, CRDManager.c(guide.getTerritoire(), guide.transform.localPosition + Vector3.down * 10f), 0, true);
			if (!guide._currentVehicule)
			{
				guide.setObjectif(guideVehicule, false);
				guide.monter_vehicule();
				guideVehicule.rvoController.gravity = false;
			}
		}
		else
		{
			LyokoGuide.create(nom, CRDManager.c(guide), 0, true);
		}
	}
}

/*
 * Stores the game's audio sources and clips, assigned in the inspector, and exposes them through a
 * static Instance set in Awake. Other code reaches a clip through Instance and plays it on its own
 * source, as ActionsOvervehicule does with PlayOneShot. The static helpers start a clip with an
 * optional fade, mute the menu sound effects, and sync the supercomputer background noise with the
 * saved preference.
 */
using UnityEngine;
using UnityEngine.Audio;
using DG.Tweening;

public class BanqueSonore : MonoBehaviour
{
	/// <summary>
	/// Every static helper except Play goes through this field, so those helpers fail with a null
	/// reference before any Awake has run.
	/// </summary>
	public static BanqueSonore Instance;

	public AudioMixer mainAudioMixer;

	/// <summary>
	/// muteMenuBruitages toggles this source's mute flag.
	/// </summary>
	public AudioSource sourceBruitagesMenu;

	public AudioSource sourceBruitagesInterface;

	public AudioSource sourceRvlpExecution;

	/// <summary>
	/// checkSuperC_noise mutes or unmutes this source from the saved preference.
	/// </summary>
	public AudioSource sourceSuperComputerBGNoise;

	public AudioSource sourceMusic;

	/// <summary>
	/// The clips from here on are only stored. Callers pass them to a source, either through Play
	/// or by calling PlayOneShot directly, as with sonOvervMater and sonOvervDemater.
	/// </summary>
	public AudioClip musicMenuScene;

	public AudioClip musicIntroScene;

	public AudioClip sonResultReussi;

	public AudioClip sonResultGameOver;

	public AudioClip sonCategoryChoice;

	public AudioClip sonCategoryChoiceLG;

	public AudioClip sonUpperButton;

	public AudioClip sonTakeScreenshot;

	public AudioClip sonKadikeonButton;

	public AudioClip sonBarreTransfertButton;

	public AudioClip sonBarreTransfertSlideIn;

	public AudioClip sonBarreTransfertSlideOut;

	public AudioClip sonCarteScanConfirm;

	public AudioClip sonCarteScanVirt;

	public AudioClip sonCarteScanDevirt;

	public AudioClip sonFirewall;

	public AudioClip sonEnergyMonte;

	public AudioClip sonEnergyDescend;

	public AudioClip sonEnergyTransfertZoom;

	public AudioClip sonFrontiereCharge;

	public AudioClip sonFrontiereConfirm;

	public AudioClip sonLyokoGuideBip;

	public AudioClip sonLyokoGuideChute;

	public AudioClip sonXanaCode;

	public AudioClip sonXanaTakeControl;

	public AudioClip sonInitInterface;

	public AudioClip sonHelpKiwiBark;

	public AudioClip sonIntroBtnConfirm;

	public AudioClip sonFenetreMinimiser;

	public AudioClip sonFenetreMaximiser;

	public AudioClip sonFenetreReduire;

	public AudioClip sonFenetreAgrandir;

	public AudioClip sonOuvertureSupers;

	public AudioClip sonFermetureSupers;

	public AudioClip sonOuverturePhone;

	public AudioClip sonFermeturePhone;

	public AudioClip sonOuvertureLecteurCD;

	public AudioClip sonFermetureLecteurCD;

	public AudioClip sonOuvertureAnomalie;

	public AudioClip sonOuvertureFenetre;

	public AudioClip sonFermetureFenetre;

	public AudioClip sonRebootShutdown;

	public AudioClip sonRebootRelance;

	public AudioClip sonRebootCharge;

	public AudioClip sonRebootDistorsion;

	public AudioClip sonMenuBtnSelect;

	public AudioClip sonMenuBtnRetour;

	public AudioClip sonMenuBtnOptionSelect;

	public AudioClip sonDevirtScanners;

	public AudioClip sonConfirmSector;

	public AudioClip sonTransfChoixFin;

	public AudioClip sonTransfDebut;

	public AudioClip sonTransfReprise;

	public AudioClip sonTransfSuite;

	public AudioClip sonComCardQTE;

	public AudioClip sonComCardChoose;

	public AudioClip sonComCardConfirm;

	public AudioClip sonComCardSlideIn;

	public AudioClip sonComCardSlideOut;

	public AudioClip sonComCardDismiss;

	public AudioClip sonCombatCarteTourne;

	public AudioClip sonCombatCarteTourne360;

	public AudioClip sonCombatSacrifice;

	public AudioClip sonCombatTourSupp;

	public AudioClip sonCombatCarteDeplacement;

	public AudioClip sonCombatCarteDeplacementXana;

	public AudioClip sonCombatCarteEngagement;

	public AudioClip sonCombatCarteEngagementXana;

	public AudioClip sonCombatCarteDesengagement;

	public AudioClip sonCombatCarteDesengagementXana;

	public AudioClip sonCombatCarteSelection;

	public AudioClip sonCarteVirtuelleTourne;

	public AudioClip sonElevateurNiveau;

	public AudioClip sonElevateurUnlock;

	public AudioClip sonElevateurDelock;

	public AudioClip sonElevateurZoom;

	public AudioClip sonElevateurDezoom;

	public AudioClip sonFCharge;

	public AudioClip sonFConfirm;

	public AudioClip sonMissionConditionOK;

	public AudioClip sonMissionEtapeOK;

	public AudioClip sonEnter;

	public AudioClip sonConfigToucheF;

	public AudioClip sonSuperscanBip;

	public AudioClip sonSuperscanRecherche;

	public AudioClip sonSuperscanFound;

	public AudioClip sonTour_priseDeControleAdverse;

	public AudioClip sonTourDesactivation;

	public AudioClip sonConsoleCodeInit;

	public AudioClip sonLocateBip;

	public AudioClip sonCibleOver;

	public AudioClip sonScipioBip;

	public AudioClip sonBipaAlerteOvervehicle;

	public AudioClip sonOvervMater;

	public AudioClip sonOvervDemater;

	public AudioClip sonVirt;

	public AudioClip sonVirtDiffered;

	public AudioClip sonCityMapPhoneStart;

	public AudioClip sonCityMapPhoneFound;

	public AudioClip sonAdnSolve;

	public AudioClip sonAdnMelangePrb;

	public AudioClip sonAdnMaterCodePasse;

	public AudioClip sonAdnMaterCodeMiniPasse;

	public AudioClip sonInhibProb;

	public AudioClip sonInhibCorrection;

	public AudioClip sonDiffVirtEnd;

	public AudioClip sonMaterAelitaEchec;

	public AudioClip sonMaterAelitaReussite;

	public AudioClip sonMaterAelitaTest;

	public AudioClip sonMaterAelitaConfirmBip;

	public AudioClip sonMaterAelitaConfirmSlide;

	public AudioClip sonSatControlDebloq;

	public AudioClip sonSatControlChoice;

	public AudioClip sonSatControlMove;

	public AudioClip sonCryptosmasherBip;

	public AudioClip sonImmuMove;

	public AudioClip sonImmuCONFIRM;

	public AudioClip sonVisuelIdle;

	public AudioClip sonVisuelStartEnd;

	public AudioClip sonClimscIdle;

	public AudioClip sonClimscOn;

	public AudioClip sonClimscOff;

	public AudioClip sonSpectreEnd;

	public AudioClip sonReload;

	public AudioClip sonReloadCharge;

	public AudioClip sonTerminalButton;

	public AudioClip sonAnnexe;

	public AudioClip sonAnalyseSector;

	public AudioClip sonCharge;

	public AudioClip sonPauseStart;

	public AudioClip sonPauseReprise;

	public AudioClip sonConnectLyoko;

	public AudioClip sonConnectLyokoBoucle;

	public AudioClip sonConnectLyokoBip;

	public AudioClip sonDeconnectLyoko;

	public AudioClip sonClonageConfirm;

	public AudioClip sonScannerON;

	public AudioClip sonScannerOFF;

	public AudioClip sonScannerSELECT;

	public AudioClip bipReseauElectrique;

	public AudioClip carthageDataBip;

	public AudioClip sonMemoireInit;

	public AudioClip sonMemoireCalcul;

	public AudioClip sonMemoireEnd;

	public AudioClip sonCarthageLabyrinthe;

	public AudioClip sonCarthageLabyrintheEnd;

	public AudioClip sonPolymorphAudioClip;

	public AudioClip sonEasterEggMenuAudioClip;

	public AudioClip sonMMenu;

	public AudioClip sonTir1;

	public AudioClip sonTirmegatank;

	private void Awake()
	{
		// Each Awake overwrites Instance, so if several objects carry this component, the last one
		// awakened is the one all callers use.
		Instance = this;
	}

	public static void Play(AudioSource asource, AudioClip aclip, bool fadeIn = false)
	{
		// Assigning the clip replaces whatever the source held, and Play restarts it from the
		// beginning.
		asource.clip = aclip;
		if (fadeIn)
		{
			asource.volume = 0f;
			asource.DOFade(1f, 0.5f);
		}
		asource.Play();
	}

	public static void muteMenuBruitages(bool a)
	{
		Instance.sourceBruitagesMenu.mute = a;
	}

	public static void checkSuperC_noise()
	{
		// Nothing changes unless the loaded scene is GameScene and ActionsF.allCreated is true.
		// Outside that scene, the source keeps its previous mute state.
		if (Application.loadedLevelName == "GameScene" && ActionsF.allCreated)
		{
			// A preference value of 0 mutes the noise, and any other value unmutes it.
			if (SavedPreferences.superComputerBGNoise.currentValue == 0)
			{
				Instance.sourceSuperComputerBGNoise.mute = true;
			}
			else
			{
				Instance.sourceSuperComputerBGNoise.mute = false;
			}
		}
	}
}

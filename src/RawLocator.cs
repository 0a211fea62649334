/*
 * Drives the locator panel: a big progress bar, a red background and a territory logo, each with
 * its own Animator, plus two coordinate fields. razLoc puts the bar and the logo back into their
 * wait states, and errorLoc and confirmLoc both start from it before playing their background
 * clip. locEnded freezes the result: the bar jumps to the end of its confirm clip, the logo stops
 * on its first wait frame with the confirm material, and carteVirtuelle.finLOC(true) is called.
 * While a localisation runs, FixedUpdate fills the coordinate fields with random numbers.
 */
using UnityEngine;
using UnityEngine.UI;

public class RawLocator : MonoBehaviour 
{
	public Text crdX;
	public Text crdZ;
	public Text nomTarget;
	public Animator animBigBar;
	public Animator fondRouge;
	public GameObject logo;
	public Material materialConfirmLogo;
	[HideInInspector]
	public GameObject camLocator;

    //#################################################################
    public void razLoc ()
	{
		logo.GetComponent<Animator>().speed = 1f;
		logo.GetComponent<Animator>().Play("logoTerritoireWait",-1,0f);
        logo.GetComponent<Image>().material = null;
		animBigBar.Play("locatorBigBarWait");
		animBigBar.speed =1f;
    }
    //#################################################################
    public void locChangeSectorSigle(string nomTerritoire)
    {
        // The sector logo only changes when carteVirtuelle allows it and the territory is not
        // flagged unavailable.
        if (ActionsF.carteVirtuelle.logoCanChange && !Territoire.getByName(nomTerritoire).getIndispo())
        {
            logo.GetComponent<Image>().sprite = SpriteSheet.getByName(GameScene.territoiresLogos_sp, "logo_" + nomTerritoire);
        }
    }
    /// <summary>
    /// These four variants do nothing.
    /// </summary>
    public void locChangeSectorSigleD() { }
    public void locChangeSectorSigleF() { }
    public void locChangeSectorSigleB() { }
    public void locChangeSectorSigleC() { }
    //#################################################################
    public void errorLoc ()
	{
		razLoc();
		fondRouge.Play("locatorFondRougeError",-1,0f);
		animBigBar.speed = 1f;
    }
    //#################################################################
    public void confirmLoc (bool acceleratedLoc = false)
	{
		razLoc();
		this.fondRouge.Play("locatorFondRougeConfirm",-1,0f);
        // An accelerated locator runs the bar at 3.5 times speed instead of 1.5, so its confirm
        // clip ends sooner.
        if (acceleratedLoc == true) animBigBar.speed = 3.5f;
        else animBigBar.speed = 1.5f;
        // Cross-fades into the confirm clip from its start instead of cutting, with a transition
        // duration of 0.1.
        animBigBar.CrossFade("locatorBigBarConfirm",0.1f,-1,0f);
    }
    //#################################################################
    public void locEnded()
    {
        animBigBar.Play("locatorBigBarConfirm", -1, 1f);
        // Speed 0 combined with a restart at time 0 holds the logo still on the first frame of its
        // wait clip.
        logo.GetComponent<Animator>().speed = 0f;
        logo.GetComponent<Animator>().Play("logoTerritoireWait", -1, 0f);
        logo.GetComponent<Image>().material = materialConfirmLogo;
        ActionsF.carteVirtuelle.finLOC(true);
        animBigBar.speed = 1f;
    }

    //#################################################################
    public void changeLogo(Territoire t)
	{
        logo.GetComponent<Image>().sprite = SpriteSheet.getByName(GameScene.superscanLocalisateur_sp, t.Nom);
    }
    //#################################################################
    void FixedUpdate()
	{	
		if (ActionsF.carteVirtuelle.localisation_en_cours == true)
		{
			// Random.value lies between 0 and 1 inclusive, so each number runs from 0 to 100000; Z
			// always gets a leading minus.
			crdX.text = Mathf.Floor(Random.value * 100000f).ToString();
			crdZ.text = "-" + Mathf.Floor(Random.value * 100000f).ToString();
		}
	}
}

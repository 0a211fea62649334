/*
 * Holds references to the virtualisation background's UI pieces: arrow, name texts, globe
 * animators, sector map and CarreauxSept. Its five public methods are animation-event targets that
 * pass each event straight to the same-named method on ActionsF.transition, so the clips' timing
 * drives the transition window. Start and Update are empty.
 */
using UnityEngine;
using Edelweiss.Coroutine;
using UnityEngine.UI;

public class VirtFond : MonoBehaviour
{
    public GameObject fleche;
    public Text nomCRD;
    public Text nomCRD2;

    public GameObject lyokosphere;
    public Animator terreTourneBleu;
    public Animator terreTourneBlanche;
    public GameObject carthageMiniBleu;

    public GameObject lyokomapSector;
    public GameObject lyokomapSectorBG;
    public Animator barretteVerteSector;


    public CarreauxSept carreauxSept;

	// the events of the background's clips, handed on to the transition window
	public void endAnimVirt() { ActionsF.transition.endAnimVirt(); }
	public void endAnimDevirt() { ActionsF.transition.endAnimDevirt(); }
	public void endStartSector() { ActionsF.transition.endStartSector(); }
	public void changeSectorByAnim() { ActionsF.transition.changeSectorByAnim(); }
	public void endChangeSector() { ActionsF.transition.endChangeSector(); }

	void Start()
    {
		
	}

	void Update()
    {

	}
}

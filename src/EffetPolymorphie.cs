/*
 * Shows the object and plays polymorphieAnm from its start; changeIMG forwards to CarteGraph and
 * terminer hides the object.
 */
using UnityEngine;

public class EffetPolymorphie : MonoBehaviour {

	public CarteGraph cg;
	public Animator anm;

	public void Call()
	{
		gameObject.SetActive (true);
		anm.Play ("polymorphieAnm", -1, 0f);
	}

	public void changeIMG()
	{
		cg.polymorphAnmCall ();
	}

	public void terminer()
	{
		gameObject.SetActive (false);
	}
}

/*
 * Plays the scanographeOpen and scanographeClose states on an assigned Animator, and has a static
 * helper that plays the sonDevirtScanners clip once on the shared interface audio source.
 */
using UnityEngine;

public class Scanographe3D : MonoBehaviour {
	public Animator animator;
	public RealObjectif entree;
	public RealObjectif sortie;
	public RealObjectif inside;

	void Start(){}
	
	public void fermer(){
		animator.Play("scanographeClose");
	}
	public void ouvrir(){
		animator.Play("scanographeOpen");
	}
	
	void Update () {

	}
	
	public static void soundOpening(){
		BanqueSonore.Instance.sourceBruitagesInterface.PlayOneShot(BanqueSonore.Instance.sonDevirtScanners);
	}
}

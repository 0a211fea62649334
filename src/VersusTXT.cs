using UnityEngine;

// signe "versus" d'un combat ; ses animations rendent la main au combat par leurs évènements de fin
public class VersusTXT : MonoBehaviour
{
	public CombatScene linkedCS;
	public Animator anim;

	public void endAnimAppear()
	{
		linkedCS.tourEtape1();
	}

	public void endAnimDisappear()
	{
		linkedCS.tourEtape3();
	}
}

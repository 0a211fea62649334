using UnityEngine;

// Un clic sur l'élément fait suivre celui-ci par la caméra stratégique de la carte virtuelle.
public class FollowOnClick : MonoBehaviour
{
	public void OnMouseDown()
	{
		ActionsF.carteVirtuelle.camStrategicRTS.Follow(transform, false);
	}
}

using UnityEngine;

// pivot de la caméra d'un combat : CombatScene le place sur la zone de combat, la caméra filme dans la texture de la fenêtre
public class PivotCam : MonoBehaviour
{
	public Camera camN;
}

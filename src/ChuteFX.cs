using UnityEngine;

// L'éclaboussure laissée dans la mer numérique d'un territoire par un guide qui y tombe ; elle s'efface seule.
public class ChuteFX : MonoBehaviour
{
	public static float duree = 3f;

	public static ChuteFX create(Vector3 positionLocale, Territoire t, int layer)
	{
		GameObject fx = Object.Instantiate(Resources.Load("LyokoElementsPrefabs/ChuteFX")) as GameObject;
		fx.layer = layer;
		fx.transform.SetParent(t.graph.transform);
		fx.transform.localPosition = new Vector3(positionLocale.x, t.mer.transform.localPosition.y, positionLocale.z);
		fx.SetActive(true);
		Destroy(fx, duree);
		return fx.GetComponent<ChuteFX>();
	}
}

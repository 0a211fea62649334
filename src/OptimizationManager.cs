using UnityEngine;

// Règle ce qui coûte à l'affichage selon les préférences : le flou de mouvement de la scène de jeu,
// et au plus bas niveau de qualité les lignes des mini-cartes des guides.
public class OptimizationManager : MonoBehaviour
{
	public GameObject motionBlurEffect;

	void Start()
	{
		testAddMotionBlur();
	}

	public void testAddMotionBlur()
	{
		motionBlurEffect.SetActive(SavedPreferences.motionBlur.toBool());
	}

	public static void LyokoGuideToOptim(LyokoGuide lg)
	{
		lg.lineR.enabled = SavedPreferences.quality.currentValue > 0;
	}
}

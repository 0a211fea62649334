/*
 * Sets Unity's global Time.timeScale: initialisation and ResetSpeed restore 1, and AdjustSpeed
 * applies any value. Time.deltaTime follows it, while unscaled time does not.
 */
using UnityEngine;

public static class GameSpeedControl
{
	public const float vitesseNormale = 1f;

	//#################################################################
	public static void initialisation()
	{
		Time.timeScale = vitesseNormale;
	}
	//#################################################################
	public static void AdjustSpeed(float vitesse)
	{
		Time.timeScale = vitesse;
	}
	//#################################################################
	public static void ResetSpeed()
	{
		Time.timeScale = vitesseNormale;
	}
}

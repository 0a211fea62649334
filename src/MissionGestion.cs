using UnityEngine;

public static class MissionGestion
{
	public static int ID = 0;//0 : pas de mission en cours
	public static int etapeActuelle = 0;
	public static bool resultat = false;

	//#################################################################
	public static void deleteAll()
	{
		ID = 0;
		etapeActuelle = 0;
	}
	//#################################################################
	// fin de la mission : retour au menu (MenuScene si aucun autre n'est donné), le résultat est gardé
	public static void chargeMenu(string menu)
	{
		GameScene.enablePause();
		RAZ.by_restart();
		GameScene.disablePause();
		if (menu == string.Empty)
		{
			Application.LoadLevel("MenuScene");
		}
		else
		{
			Application.LoadLevel(menu);
		}
	}
}

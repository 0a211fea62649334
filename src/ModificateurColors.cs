/*
 * Maps modifier IDs to inspector-set colors: 2 to 7 pick supersmoke through inconscient, and any
 * other ID gives black.
 */
using UnityEngine;

public class ModificateurColors : MonoBehaviour {

	public Color32 supersmoke;
	
	public Color32 poison;
	
	public Color32 gel;
	
	public Color32 confus;
	
	public Color32 triplicata;
	
	public Color32 inconscient;

	public Color32 GetNColor(int modifieurID)
	{
		switch (modifieurID)
		{
			case 2:
		return supersmoke;
			case 3:
		return poison;
			case 4:
		return gel;
			case 5:
		return confus;
			case 6:
		return triplicata;
			case 7:
		return inconscient;
			default:
				// Color converts implicitly to Color32 here.
				return Color.black;
		}
	}

}

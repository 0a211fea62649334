/*
 * Holds the target of a virtualization: a warrior, an overvehicle, a tower, or a position inside a
 * territory kept as three floats. raz clears every field, SetAll records the position, territory
 * and tower together, and getCrdWorld turns the stored local position into world space through the
 * territory's transform.
 */
using UnityEngine;

public class GestionnaireVirtData
{
	//cible de la virtualisation : un guerrier, un overvehicule, une tour ou des coordonnées dans un territoire
	public LyokoGuerrier lg;
	public Overvehicule overv;
	public Tour tour;
	public Territoire territoire;
	public float coordonneesX;
	public float coordonneesY;
	public float coordonneesZ;

	//#################################################################
	public GestionnaireVirtData()
	{
		raz();
	}
	//#################################################################
	public void raz()
	{
		lg = null;
		overv = null;
		tour = null;
		territoire = null;
		coordonneesX = 0f;
		coordonneesY = 0f;
		coordonneesZ = 0f;
	}
	//#################################################################
	public void SetAll(Vector3 crd, Territoire TERRITOIRE, Tour TOUR)
	{
		coordonneesX = crd.x;
		coordonneesY = crd.y;
		coordonneesZ = crd.z;
		territoire = TERRITOIRE;
		tour = TOUR;
	}
	//#################################################################
	public void SetAll(Vector3 crd, int idTerritoire, Tour TOUR)
	{
		// getByID returns null for an unknown id, which leaves territoire null.
		SetAll(crd, Territoire.getByID(idTerritoire), TOUR);
	}
	//#################################################################
	public Vector3 getCrdLocal()
	{
		return new Vector3(coordonneesX, coordonneesY, coordonneesZ);
	}
	//#################################################################
	public Vector3 getCrdWorld()
	{
		// Needs territoire to be set, as SetAll does; after raz it is null.
		return territoire.transform.TransformPoint(getCrdLocal());
	}
}

/*
 * Grows a field of particles over terrain on a timer. Each tick, TimerListener visits the next
 * particle in the shared liste, which MarabountaParticle instances fill as they start. For an
 * untested particle it probes four points six units out along its local forward, back, left and
 * right axes. A probe spawns a copy of g on the ground when a downward ray hits the territoireVmap
 * layer and the same ray finds nothing on the marabounta layer.
 */
using UnityEngine;
using System.Collections.Generic;

public class Marabounta : MonoBehaviour {
	
	/// <summary>
	/// Counts MarabountaParticle starts; TimerListener spawns nothing more once it reaches 10000.
	/// </summary>
	public static uint nbTotal = 0;
	public static int index = 0;
	public static List<MarabountaParticle> liste = new List<MarabountaParticle>();
	public static List<MarabountaParticle> listeSidesTested = new List<MarabountaParticle>();

	public GameObject g;

	// Use this for initialization
	void Start () {
		// speedGeneration is read once here, so changing it later does not change the tick rate.
		InvokeRepeating("TimerListener", 0f, speedGeneration);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public static float lengthRayTest = 30;
	public static float offsetRayTest = 10;
	public static MarabountaParticle currentParticule;//the current particle
	public float speedGeneration = 0.1f;
	public void TimerListener()
	{
		// With an empty list the first tick resets index to 0, then increments it to 1, and
		// nothing runs until a particle is registered.
		if(index <= liste.Count)
		{
			if(index == liste.Count)
			{
				index =0;
				// bool.CompareTo puts false before true, so untested particles are visited first
				// in the next pass.
				liste.Sort ((a, b) => a.alreadyTested.CompareTo(b.alreadyTested));
			}

			if(liste.Count > 0)//si list pas vide
			{

				currentParticule = liste[index];





				if(!currentParticule.alreadyTested && nbTotal < 10000)//si particule pas deja testé
				{

					// TransformDirection ignores scale, so each offset is six world units along
					// the particle's own axes.
					Vector3 NORD = currentParticule.transform.TransformDirection(Vector3.forward *6);
					Vector3 SUD = currentParticule.transform.TransformDirection(Vector3.back * 6);
					Vector3 OUEST = currentParticule.transform.TransformDirection(Vector3.left * 6);
					Vector3 EST = currentParticule.transform.TransformDirection(Vector3.right * 6);
					
					// Rays start offsetRayTest (10) above the probe point and reach lengthRayTest
					// (30) down, so ground from 10 above to 20 below the particle counts.
					Vector3 offsetY = new Vector3(0,offsetRayTest,0);
					RaycastHit hit;
					
					
					// Example: an unrotated particle at (0,0,0) casts from (0,10,6); a terrain hit
					// at distance 10 spawns at (0,0,6). Blue debug lines mark spawns, red lines
					// blocked points.
					if (Physics.Raycast(NORD+currentParticule.transform.position+ offsetY, Vector3.down, out hit, lengthRayTest,LayerMask.GetMask("territoireVmap")))
					{
						if (!Physics.Raycast(NORD+currentParticule.transform.position+ offsetY, Vector3.down, lengthRayTest,LayerMask.GetMask("marabounta")))
						{
							Debug.DrawLine(NORD+currentParticule.transform.position+ offsetY,NORD+currentParticule.transform.position+offsetY + Vector3.down * 100,Color.blue);
							Instantiate(g,NORD+currentParticule.transform.position+ offsetY + (Vector3.down * hit.distance),Quaternion.identity);
							
						}
						else
						{
							Debug.DrawLine(NORD+currentParticule.transform.position+ offsetY,NORD+currentParticule.transform.position+offsetY + Vector3.down * 100,Color.red);
						}
						
					}
					if (Physics.Raycast(SUD+currentParticule.transform.position+ offsetY, Vector3.down, out hit, lengthRayTest,LayerMask.GetMask("territoireVmap"))){

						if (!Physics.Raycast(SUD+currentParticule.transform.position + offsetY, Vector3.down, lengthRayTest,LayerMask.GetMask("marabounta")))
						{
							Debug.DrawLine(SUD+currentParticule.transform.position + offsetY,SUD+offsetY+currentParticule.transform.position + Vector3.down * 100,Color.blue);
							Instantiate(g,SUD+currentParticule.transform.position+ offsetY + (Vector3.down * hit.distance),Quaternion.identity);
						}
						else
						{
							Debug.DrawLine(SUD+currentParticule.transform.position+ offsetY,SUD+offsetY+currentParticule.transform.position + Vector3.down * 100,Color.red);
						}
					}
					if (Physics.Raycast(OUEST+currentParticule.transform.position+ offsetY, Vector3.down, out hit, lengthRayTest,LayerMask.GetMask("territoireVmap"))){

						if (!Physics.Raycast(OUEST+currentParticule.transform.position + offsetY, Vector3.down, lengthRayTest,LayerMask.GetMask("marabounta")))
						{
							Debug.DrawLine(OUEST+currentParticule.transform.position + offsetY,OUEST+offsetY+currentParticule.transform.position + Vector3.down * 100,Color.blue);
							Instantiate(g,OUEST+currentParticule.transform.position+ offsetY + (Vector3.down * hit.distance),Quaternion.identity);
						}
						else
						{
							Debug.DrawLine(OUEST+currentParticule.transform.position+ offsetY,OUEST+offsetY+currentParticule.transform.position + Vector3.down * 100,Color.red);
						}
					}
					if (Physics.Raycast(EST+currentParticule.transform.position+ offsetY, Vector3.down, out hit, lengthRayTest,LayerMask.GetMask("territoireVmap"))){
						if (!Physics.Raycast(EST+currentParticule.transform.position+ offsetY, Vector3.down, lengthRayTest,LayerMask.GetMask("marabounta")))
						{
							Debug.DrawLine(EST+currentParticule.transform.position+ offsetY,EST+offsetY+currentParticule.transform.position + Vector3.down * 100,Color.blue);
							Instantiate(g,EST+currentParticule.transform.position+ offsetY + (Vector3.down * hit.distance),Quaternion.identity);
						}
						else
						{
							Debug.DrawLine(EST+currentParticule.transform.position+ offsetY,EST+offsetY+currentParticule.transform.position + Vector3.down * 100,Color.red);
						}
					}
					
				}
			}

			index++;
		}
	}
}

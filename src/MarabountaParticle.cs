/*
 * Registers each particle with Marabounta when it starts, parents it under the scene object named
 * Marabounta, and grows its pc child from zero scale to 5 over one second with DOTween.
 */
using UnityEngine;

using DG.Tweening;
using Pathfinding;
public class MarabountaParticle : MonoBehaviour {
	public GameObject pc;

	[HideInInspector]
	public bool isInZone;
	[HideInInspector]
	public bool hasInstantiate = false;

	public bool alreadyTested = false;
	
	// Use this for initialization
	void Awake () {
		pc.transform.localScale = Vector3.zero;
	}
	void Start()
	{
		Marabounta.liste.Add(this);
		Marabounta.nbTotal++;
		this.transform.SetParent(GameObject.Find ("Marabounta").transform);
		pc.transform.DOScale(5, 1);
	}
	public void Colorer(int type)
	{
		if(type == 0)
		{

		}
		else if (type == 1)
		{

		}
	}

}

using UnityEngine;

public class TerrainSurvol : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		// Only the mesh is hidden; the object stays active and its scripts keep running.
		this.GetComponent<MeshRenderer>().enabled = false;
	}
}

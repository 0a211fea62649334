/*
 * Exposes one public ParticleSystem field, particlesSmoke, for assignment in the Inspector.
 */
using UnityEngine;

public class TourUHD : MonoBehaviour {

	public ParticleSystem particlesSmoke;
}

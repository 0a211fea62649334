// Passage en cours d'un guide : aucun, vers la surface, d'un territoire à l'autre, dans une tour, en haut d'une tour, sur un véhicule.
public enum LgTransitions
{
	nothing,
	surface,
	territoire,
	tour,
	tourUp,
	vehicule
}

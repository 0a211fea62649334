// Camp d'un guide, dans l'ordre des camps de VarG.campNames.
public enum CampEnum
{
	xana,
	jeremie,
	hopper,
	neutre
}

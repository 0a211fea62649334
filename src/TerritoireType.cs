// Genre d'un territoire de Lyoko : un secteur de surface ou Carthage.
public enum TerritoireType
{
	surface,
	carthage
}

// Les secteurs virtuels reliés par leurs tours de passage sont les territoires de surface (TerritoireType).
public static class TypesTerritoire
{
	public const TerritoireType virtuel = TerritoireType.surface;
}

// Nom anglais des genres de territoire (TerritoireType), tel que LyokoGuerrier l'écrit.
public static class TerritoryType
{
	public const TerritoireType Surface = TerritoireType.surface;
}

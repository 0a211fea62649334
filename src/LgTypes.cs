// Genre d'un guide de Lyoko. Guerrier et Perso sont d'autres noms du Lyoko-guerrier.
public enum LgTypes
{
	LyokoGuerrier,
	Guerrier = LyokoGuerrier,
	Perso = LyokoGuerrier,
	Monstre,
	Overv,
	Res
}

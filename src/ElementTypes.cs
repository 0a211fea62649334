// Genre d'un élément de Lyoko (LyokoElement) : une cible est le genre d'un élément posé sans autre précision.
public enum ElementTypes
{
	Cible,
	Limite,
	LyokoGuide,
	/// <summary>
	/// Tour is the kind allerDetruireTerritoire looks for in a guide's objectif.
	/// </summary>
	Tour
}

/// <summary>
/// Six kinds of battle text, the last three being victoire, defaite and egalite.
/// </summary>
public enum BattletxtType
{
	attackName,
	critic,
	combat,
	victoire,
	defaite,
	egalite
}

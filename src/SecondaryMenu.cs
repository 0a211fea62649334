/// <summary>
/// Secondary menus; emplacements aliases emplacement, so both are the same value.
/// </summary>
public enum SecondaryMenu
{
	actions,
	emplacement,
	emplacements = emplacement,
	lyokowarriors,
	monsters,
	overvehicules,
	strategies,
	cibleEnnemis,
	cibleAllies,
	combo
}

public class DifficultyParameter
{
	// coût en points d'action de chaque attaque, dans l'ordre des attaques de RefLyokoLife :
	// normale, puissante, massive (coût calculé au combat), spéciale, combo, sacrifice
	private int[] apCost;

	//#################################################################
	public DifficultyParameter(int atkNormale, int atkPuissante, int atkMassive, int atkSpeciale, int atkCombo, int atkSacrifice)
	{
		apCost = new int[] { atkNormale, atkPuissante, atkMassive, atkSpeciale, atkCombo, atkSacrifice };
	}
	//#################################################################
	public int getAPcost_byIndex(int index)
	{
		return apCost[index];
	}
	public int getAPcost_atkNormale()
	{
		return apCost[0];
	}
	public int getAPcost_atkPuissante()
	{
		return apCost[1];
	}
	public int getAPcost_atkSpeciale()
	{
		return apCost[3];
	}
	public int getAPcost_atkCombo()
	{
		return apCost[4];
	}
	public int getAPcost_atkSacrifice()
	{
		return apCost[5];
	}
}

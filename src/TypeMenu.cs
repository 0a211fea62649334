public enum TypeMenu
{
	// le menu principal de la carte com porte trois noms dans les scripts
	principale,
	principal = principale,
	primaire = principale,
	secondaire,
	secondaireD
}

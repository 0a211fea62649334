// Action d'un guide dans une tour. retrieveData est le nom anglais de recupDonnees.
public enum ActionTour
{
	recupDonnees,
	retrieveData = recupDonnees,
	codeEarth,
	codeLyoko,
	destroySector
}

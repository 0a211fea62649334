/// <summary>
/// Actions a button can carry; nothing, listed first, is the default value.
/// </summary>
public enum TypeButtonAction
{
	nothing,
	entrerTour,
	sortirTour,
	changeSector,
	retrieveData,
	codeLyoko,
	codeEarth,
	destroySector,
	monterOverV,
	descendreOverV,
	remonterSurface,
	sendVisual
}

// Position d'une mini-carte (MiniCarte) : à sa place, sélectionnée, rangée dans une tour.
public enum mCarteStatus
{
	nothing,
	selected,
	tower
}

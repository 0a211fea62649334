using UnityEngine;

// Des coordonnées sur Lyoko : un territoire seul, une tour, un emplacement, un point (x, y, z) d'un territoire,
// ou ce qu'un Lyoko-guerrier, un overvéhicule ou un guide occupe. Les coordonnées sont locales au territoire :
// XYZvirt est l'endroit où virtualiser, XYZloc celui où placer le localisateur.
public class CRDManager
{
	private Territoire territoire;
	private Tour tour;
	private LyokoGuerrier lyokoGuerrier;
	private Overvehicule overVehicule;
	private LyokoGuide guide;
	private Vector3 xyzLoc = Vector3.zero;
	private Vector3 xyzVirt = Vector3.zero;

	// un Lyoko-guerrier, un overvéhicule ou un territoire, par son nom
	public static CRDManager c(string nom)
	{
		if (LyokoGuerrier.isLyokoGuerrier(nom))
		{
			return c(LyokoGuerrier.getByName(nom));
		}
		if (Overvehicule.isOvervehicule(nom))
		{
			CRDManager crd = new CRDManager();
			crd.overVehicule = Overvehicule.getByName(nom);
			if (crd.overVehicule.isMater())
			{
				crd.surGuide(crd.overVehicule.getGuide());
			}
			return crd;
		}
		if (Territoire.isATerritoire(nom))
		{
			return c(Territoire.getByName(nom), Vector3.zero);
		}
		return new CRDManager();
	}

	// la tour numéro numTour (de 1 à 10) d'un territoire
	public static CRDManager c(string nomTerritoire, int numTour)
	{
		return c(Territoire.getByName(nomTerritoire), numTour);
	}

	public static CRDManager c(Territoire t, int numTour)
	{
		CRDManager crd = new CRDManager();
		crd.territoire = t;
		crd.tour = t.listeTours[numTour - 1];
		crd.xyzLoc = crd.tour.getPosToVirt();
		crd.xyzVirt = crd.tour.getCrdToVirt();
		return crd;
	}

	// un emplacement nommé d'un territoire ("limite", "arena", "interface"...) ou une de ses tours ("tour1")
	public static CRDManager c(string nomTerritoire, string nomEmplacement)
	{
		Territoire t = Territoire.getByName(nomTerritoire);
		LyokoElement e = t.getEmplacementByName(nomEmplacement);
		if (e is Tour)
		{
			return c(t, ((Tour)e).ID_de_secteur + 1);
		}
		CRDManager crd = new CRDManager();
		crd.territoire = t;
		if (e != null)
		{
			crd.xyzLoc = t.transform.InverseTransformPoint(e.transform.position);
			crd.xyzVirt = crd.xyzLoc;
		}
		return crd;
	}

	public static CRDManager c(string nomTerritoire, Vector3 xyz)
	{
		return c(Territoire.getByName(nomTerritoire), xyz);
	}

	public static CRDManager c(Territoire t, Vector3 xyz)
	{
		CRDManager crd = new CRDManager();
		crd.territoire = t;
		crd.xyzLoc = xyz;
		crd.xyzVirt = xyz;
		return crd;
	}

	public static CRDManager c(LyokoGuerrier lg)
	{
		CRDManager crd = new CRDManager();
		crd.lyokoGuerrier = lg;
		if (lg.isVirt())
		{
			crd.surGuide(lg.getGuide());
		}
		return crd;
	}

	public static CRDManager c(LyokoGuide g)
	{
		CRDManager crd = new CRDManager();
		crd.surGuide(g);
		return crd;
	}

	private void surGuide(LyokoGuide g)
	{
		guide = g;
		territoire = g.getTerritoire();
		xyzLoc = g.transform.localPosition;
		xyzVirt = g.getCrdToVirt();
	}

	// le territoire où se trouve la cible maintenant (un guerrier ou un véhicule a pu changer de territoire)
	public Territoire getTerritoire()
	{
		if (lyokoGuerrier != null)
		{
			if (lyokoGuerrier.isVirt())
			{
				return lyokoGuerrier.getGuide().getTerritoire();
			}
			return null;
		}
		if (overVehicule != null)
		{
			if (overVehicule.isMater())
			{
				return overVehicule.getGuide().getTerritoire();
			}
			return null;
		}
		if (guide != null)
		{
			return guide.getTerritoire();
		}
		return territoire;
	}

	public Tour getTour()
	{
		return tour;
	}

	public LyokoGuerrier getLyokoGuerrier()
	{
		return lyokoGuerrier;
	}

	public Overvehicule getOverVehicule()
	{
		return overVehicule;
	}

	public Vector3 getXYZloc()
	{
		return xyzLoc;
	}

	public Vector3 getXYZvirt()
	{
		return xyzVirt;
	}
}

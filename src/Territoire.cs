/*
 * Registers each territory in a static list when initialisation runs, adding it to its virtual
 * world and gathering its towers and plain LyokoElement children as placements. A territory starts
 * unavailable; create makes it available and rebuilds its towers, while detruire ends it at once
 * or, through a coroutine, after dureeDestruction seconds, devirtualizing the guides still on it
 * and destroying its towers. Static lookups search the list by Id or name, getHasardTerritoire
 * draws a random one that passes its filters, and razAll cancels pending destructions and empties
 * the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Un territoire de Lyoko (montagne, desert, foret, banquise, carthage) : ses tours, ses emplacements,
// sa mer numérique ; il peut être créé et détruit.
public class Territoire : MonoBehaviour
{
	public static List<Territoire> liste = new List<Territoire>();

	public static float dureeDestruction = 10f;

	public string Nom = string.Empty;

	public int Id;

	public TerritoireType tType;

	public MondeVirtuel monde;

	public GameObject graph;

	public GameObject mer;

	public GameObject elementTerritoiresUHD;

	public Color BgVisuelColor = Color.black;

	public bool materCodesObtenus;

	public bool isInDestruction;

	public List<Tour> listeTours = new List<Tour>();

	public List<LyokoElement> listeEmplacements = new List<LyokoElement>();

	private bool indispo = true;

	public Territoire initialisation(string nom, int id, MondeVirtuel mv, TerritoireType type)
	{
		Nom = nom;
		Id = id;
		tType = type;
		monde = mv;
		indispo = true;
		isInDestruction = false;
		materCodesObtenus = false;
		mv.addTerritoire(this);
		liste.Add(this);
		listeTours.Clear();
		listeEmplacements.Clear();
		// Towers go into both lists; other subclasses are skipped, and only children whose exact
		// type is LyokoElement take their GameObject name, its translation and this territory.
		foreach (LyokoElement e in GetComponentsInChildren<LyokoElement>(true))
		{
			if (e is Tour)
			{
				listeTours.Add((Tour)e);
				listeEmplacements.Add(e);
			}
			else if (e.GetType() == typeof(LyokoElement))
			{
				e.nom = e.gameObject.name;
				e.nomTraduit = MSG.getWord(e.nom);
				e.setTerritoire(this);
				listeEmplacements.Add(e);
			}
		}
		for (int i = 0; i < listeTours.Count; i++)
		{
			// Each tower gets the territory Id and its index in the order GetComponentsInChildren
			// found it.
			listeTours[i].initialisation(Id, i, "lyoko");
		}
		return this;
	}

	public string getNomTraduit()
	{
		return MSG.getWord(Nom);
	}

	public bool getIndispo()
	{
		return indispo;
	}

	public void create(bool immediat)
	{
		// Cancels a pending delayed destruction so it cannot undo this creation.
		StopAllCoroutines();
		indispo = false;
		isInDestruction = false;
		materCodesObtenus = true;
		foreach (Tour t in listeTours)
		{
			t.recreate();
		}
		Debug.Log("territoire " + Nom + " créé" + (immediat ? " immédiatement" : string.Empty));
	}

	// détruit le territoire : tout de suite, ou après dureeDestruction secondes pendant lesquelles
	// on ne peut plus entrer dans ses tours ; ce qui s'y trouve encore est perdu
	public void detruire(bool immediat, Tour tourOrigine)
	{
		// A second call during the delay is ignored, so the wait is neither restarted nor doubled.
		if (indispo || isInDestruction)
		{
			return;
		}
		isInDestruction = true;
		Debug.Log("destruction du territoire " + Nom + (tourOrigine != null ? " depuis la tour " + (tourOrigine.ID_de_secteur + 1) : string.Empty));
		if (immediat)
		{
			finDestruction();
		}
		else
		{
			StartCoroutine(attendreDestruction());
		}
	}

	private IEnumerator attendreDestruction()
	{
		yield return new WaitForSeconds(dureeDestruction);
		finDestruction();
	}

	private void finDestruction()
	{
		// Loops over a copy, so changes to LyokoGuide.liste during devirtualization cannot disturb
		// the loop.
		foreach (LyokoGuide lg in LyokoGuide.liste.ToArray())
		{
			if (!lg.recyclable && lg.getTerritoire() == this)
			{
				if (LyokoGuerrier.isLyokoGuerrier(lg.nom))
				{
					lg.devirtR(true);
				}
				else
				{
					lg.devirtualiser();
				}
			}
		}
		foreach (Tour t in listeTours)
		{
			t.detruire();
		}
		indispo = true;
		isInDestruction = false;
		materCodesObtenus = false;
	}

	public void affichageMer(bool onOff)
	{
		mer.SetActive(onOff);
	}

	public LyokoElement getEmplacementByName(string nomEmplacement)
	{
		foreach (LyokoElement e in listeEmplacements)
		{
			if (e.nom == nomEmplacement)
			{
				return e;
			}
		}
		// Towers are matched by GameObject name here, not by nom.
		foreach (Tour t in listeTours)
		{
			if (t.name == nomEmplacement)
			{
				return t;
			}
		}
		return null;
	}

	public static Territoire getByID(int id)
	{
		foreach (Territoire t in liste)
		{
			if (t.Id == id)
			{
				return t;
			}
		}
		return null;
	}

	public static Territoire getByName(string nom)
	{
		foreach (Territoire t in liste)
		{
			if (t.Nom == nom)
			{
				return t;
			}
		}
		return null;
	}

	public static string getNom(int id)
	{
		// Throws if no territory has this id, since getByID then returns null.
		return getByID(id).Nom;
	}

	public static bool isATerritoire(string nom)
	{
		return getByName(nom) != null;
	}

	public static Territoire getHasardTerritoire(bool seulementDispo = true, bool sansCarthage = true)
	{
		List<Territoire> candidats = new List<Territoire>();
		foreach (Territoire t in liste)
		{
			// With the defaults a territory qualifies only when available, not being destroyed and
			// not Carthage; passing false for both draws from the whole list.
			if ((!seulementDispo || (!t.indispo && !t.isInDestruction)) && (!sansCarthage || t.tType != TerritoireType.carthage))
			{
				candidats.Add(t);
			}
		}
		if (candidats.Count == 0)
		{
			return null;
		}
		// The int overload of Random.Range excludes its upper bound: with 3 candidates the index
		// is 0, 1 or 2.
		return candidats[Random.Range(0, candidats.Count)];
	}

	public static void razAll()
	{
		foreach (Territoire t in liste)
		{
			t.StopAllCoroutines();
			t.isInDestruction = false;
		}
		liste.Clear();
	}
}

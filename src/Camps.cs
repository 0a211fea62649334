using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable so Unity can store a camp's colours, name and energy values.
/// </summary>
[System.Serializable]
public class Camps
{
    /// <summary>
    /// Every camp whose init has run sits here; getByName and updateTimers walk it in registration
    /// order.
    /// </summary>
    public static List<Camps> liste = new List<Camps>();

    public static Jeremie jeremie = new Jeremie();
    public static Xana xana = new Xana();
    public static Neutre neutre = new Neutre();
    public static Hopper hopper = new Hopper();

    public Color32 towerColor;
    public Color32 towerColorSuperscan;
    public string nom;
    public EnergieFournisseur energieMANAGER;
    public int tauxEnergieInitial;

    void Start()
    {
    }

    public void init( int tauxEnergieInitiale , int idEnergieFournisseur , string newName, Color32 setColor, Color32 setColorSPS)
    {
        this.nom = newName;
        this.energieMANAGER = new EnergieFournisseur( idEnergieFournisseur );
        this.energieMANAGER.set( tauxEnergieInitiale );
        this.tauxEnergieInitial = tauxEnergieInitiale;

        // A camp is registered here, in init, so a camp is never found by name before init runs on
        // it.
        Camps.liste.AddMany(new []{this});

        this.towerColor = setColor;
        this.towerColorSuperscan = setColorSPS;
    }

    /// <summary>
    /// Gives the neutral camp when no registered name matches, even on an empty list; with
    /// duplicate names the first registered wins.
    /// </summary>
    public static Camps getByName(string searchName = "neutre")
    {
        Camps resultat = Camps.neutre;//return neutral camp by default
        foreach (Camps camp in Camps.liste)
        {
            if( camp.nom == searchName )
            {
                resultat = camp;
                break;//We exit the foreach loop as the result was found
            }
        }

        return resultat;
    }

    //Camp is an abstract object, each Camp has a unique management, that explains why the updateTimer methods can be redefined in each subfunction
    public static void updateTimers()
    {
        // Each registered camp runs its own override; the base updateTimer does nothing.
        foreach (Camps camp in Camps.liste)
        {
            camp.updateTimer();
        }
    }

    //this function is useless for the neutral camp
    public virtual void updateTimer()
    {
    }
    public virtual void activerTour( int numTour = 0 , bool immediat = false)
    {
        
    }
    public void controlerLLOpposante()
    {
    }
}

/*
 * Overvehicle layer holding fill and name sprites for three vehicle kinds. Each instance joins a
 * static list on Start. init stores the ActionsOvervehicule both here and on the animator's
 * CurrentActionLink, and the end-of-animation event hands control back to that action's
 * endAnimMater.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FOvervehiculePrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
    public Text utilisateur;
    public GameObject overvFill;
    public Animator overvAnm;
    public Animator overvMainAnm;
    public Animator overvMask;
    public ActionsOvervehicule action;
    public Image overFillIMG;
    public Image overNameIMG;

    public Sprite overbikeFill;
    public Sprite overboardFill;
    public Sprite overwingFill;

    public Sprite overbikeName;
    public Sprite overboardName;
    public Sprite overwingName;
    
    public static List<FOvervehiculePrefab> liste = new List<FOvervehiculePrefab>();

    public void Start()
    {
        FOvervehiculePrefab.liste.Add(this);
    }

    public void init(ActionsOvervehicule a)
    {
        this.action = a;
        this.overvAnm.GetComponent<CurrentActionLink>().action = a;
    }
    /// <summary>
    /// Relies on the action stored by init; it calls endAnimMater on it.
    /// </summary>
    public void anmOverVehicleEnd()
    {
        this.action.endAnimMater();
    }
}

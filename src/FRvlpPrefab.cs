using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only data for the countdown view: texts, time values, colours, loop audio and a debug flag.
/// </summary>
public class FRvlpPrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it

    public Text decomptesec;
    public Text decomptemsec;
    public Text date;
    public float secondes;
    public float milisecondes;
    public Animator MainAnm;
    public Color32 orangeFond;
    public Color32 orangeText;
    public Color32 orangeTextOutline;
    public Color32 orangeAnim;
    public AudioSource rvlpBoucle;
    public bool stopByDebug;
}

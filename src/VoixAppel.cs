using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each voice registers itself in liste. contreVoixAppel_ID holds the names of the voices it counts
/// as contradicting.
/// </summary>
public class VoixAppel {

    public static List<VoixAppel> liste = new List<VoixAppel>();

    public uint id;
    public uint grade;
    public string nom = "";
    public List<string> contreVoixAppel_ID =new List<string>();

    public VoixAppel(uint GRADE, string NOM, List<string> CONTREVoixAppelID){
        liste.Add(this);
        nom = NOM;
        grade = GRADE;
        // The list is stored by reference, so later changes by the caller show up here.
        contreVoixAppel_ID = CONTREVoixAppelID;
    }

    public string getNom(){
        return nom;
    }

    /// <summary>
    /// True if a's name is in this voice's list, or if a has grade 0 and this voice has grade 2 or
    /// 3.
    /// </summary>
    public bool isAcontreVoix(VoixAppel a){
        bool contre = false;

        foreach(string n in contreVoixAppel_ID){
            if(n == a.getNom()){
                contre = true;
                break;
            }
        }

        //les voix de grade  zero ne sap^pelle pas sauf si l'attaquant et le defenseur sapppellt mutl..
        if(grade == 2 || grade == 3)
        if(a.grade == 0){
            contre = true;
        }

        //les autres voix peuvent se contredire sauf si l'attaquant appelle mutl
        if(a.grade == 0)
        if(grade == 2 || grade == 2){
            contre = true;
        }

        return contre;
    }

	
}

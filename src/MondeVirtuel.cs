/*
 * Groups Territoire objects under one virtual world and registers each world in the static liste
 * when it is constructed. detruire and recreer pass the immediate flag to every territory and
 * toggle indispo, and recreer also draws a new access key. razALL destroys every world immediately
 * and then empties the registry.
 */
using UnityEngine;
using System.Collections.Generic;

public class MondeVirtuel{

    public string nom="";
    public string nomTraduit="";
    public Camps camp;

    public int accesClefNumerique;
    public List<Territoire> listeTerritoires=new List<Territoire>();
    public bool indispo;

  public static List<MondeVirtuel> liste= new List<MondeVirtuel>();
  
  public MondeVirtuel(string NOM,Camps CAMP)
  {
  nom=NOM;
  camp=CAMP;
  this.createClef();
  liste.Add(this);
  indispo=false;
  }
  
  public void detruire(bool immediat=false){
  
     foreach(Territoire T in listeTerritoires)
  {
  T.detruire(immediat, null);
  }
  indispo=true;
  
  }
  
  public static void recreateALL(){
      foreach(MondeVirtuel mv in MondeVirtuel.liste)
          {
      mv.recreer(true);
    }
   }
    
  public void recreer(bool immediat=false){
    foreach(Territoire T in listeTerritoires)
    {
        T.create(immediat);
    }
    this.createClef();
    indispo=false;
  }
  
  public void addTerritoire(Territoire T){
  listeTerritoires.Add(T);

  }
  
  public void createClef()
  {
  if(nom=="reseau")
  {
  // Only the world named "reseau" gets a key, from 0 to 10000 because Random.Range on floats
  // includes both ends; every other world gets 0.
  accesClefNumerique=Mathf.FloorToInt(Random.Range(0f,10000f));
  }else
  {accesClefNumerique=0;}
  }

  public static void razALL()
{
  foreach(MondeVirtuel M in MondeVirtuel.liste){
    M.detruire(true);
    M.listeTerritoires.Clear();
  }
  MondeVirtuel.liste.Clear();
}
}

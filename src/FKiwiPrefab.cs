using System.Collections.Generic;
using UnityEngine;

public class FKiwiPrefab : FContentPrefab
{
//This class is attached on the prefab base in order to initialize it
    public List<ButtonHelp> listeBTN = new List<ButtonHelp>();
}

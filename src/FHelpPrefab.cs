using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds page images, their sprites and scroll values; no logic here.
/// </summary>
public class FHelpPrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
    public List<Image> pages;
	public List<Sprite> spritePages;
    public Scrollbar scb;
    public float newPosition;
    public float difference;
    public Sprite spriteBlank;
}

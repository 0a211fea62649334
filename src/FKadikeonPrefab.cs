using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only exposes one Animator.
/// </summary>
public class FKadikeonPrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
    public Animator anim;
}

using UnityEngine;

/// <summary>
/// Fait passer la caméra principale de la vue du pupitre à la vue de la salle, et retour.
/// </summary>
public class CameraPupitreSwitch : MonoBehaviour
{
    public Transform vuePupitre;
    public Transform vueSalle;

    private bool surPupitre = true;

    public void SwitchCamera()
    {
        surPupitre = !surPupitre;
        Transform vue = surPupitre ? vuePupitre : vueSalle;
        transform.position = vue.position;
        transform.rotation = vue.rotation;
    }
}

using UnityEngine;
using UnityEngine.UI;

public class FMatAelitaPrefab : FContentPrefab
{
    //This class is attached on the prefab base in order to initialize it
    public Animator blocModele;
    public Animator MainAnim;
    public Image IconResult;
    public CarreauxSept carreauxSept;
    /// <summary>
    /// Relays to ActionsF.matAelita; the sounds play as one-shots on its window source, so they
    /// overlap instead of cutting off.
    /// </summary>
    public void terminer()
    {
        ActionsF.matAelita.terminer();
    }

    public void sonConfirmSlide()
    {
        ActionsF.matAelita.audioSourceFenetre.PlayOneShot( BanqueSonore.Instance.sonMaterAelitaConfirmSlide );
    }

    public void sonConfirmBip()
    {
        ActionsF.matAelita.audioSourceFenetre.PlayOneShot( BanqueSonore.Instance.sonMaterAelitaConfirmBip );
    }
    
}

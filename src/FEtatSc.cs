/// <summary>
/// Serializable, and its Start is empty, so it adds no behaviour.
/// </summary>
[ System.Serializable ]
public class FEtatSc : FContentPrefab
{//This class is attached on the prefab base in order to initialize it

    public void Start()
    {
    }
}

using UnityEngine;

public class FLegendPrefab : FContentPrefab
{
    //This class is attached on the prefab base of the legend layer in order to initialize it
    public GameObject contentToScroll;
    public static string REFlegendBloc = "Autres/LegendBloc";
    public float hauteurBloc = 40f;
    private int nombreBlocs = 0;

    // une ligne de la legende : la couleur d'une mini carte et ce qu'elle designe, les unes sous les autres
    public LegendBloc createLegendBloc(string couleur, string nom)
    {
        LegendBloc bloc = (Instantiate(Resources.Load(REFlegendBloc)) as GameObject).GetComponent<LegendBloc>();
        bloc.transform.SetParent(this.contentToScroll.transform, false);
        bloc.transform.localPosition = new Vector3(0, -hauteurBloc * nombreBlocs, 0);
        nombreBlocs++;
        bloc.initialiser(couleur, nom);
        return bloc;
    }
}

using UnityEngine;

// Le sigle de XANA affiché dans la fenêtre du superscan.
public class XanaSigle : MonoBehaviour
{
}

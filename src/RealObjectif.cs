using UnityEngine;

// Un repère posé dans la scène du scanographe 3D (entrée, sortie, intérieur d'un scanner).
public class RealObjectif : MonoBehaviour
{
}

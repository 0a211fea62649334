using UnityEngine;

/// <summary>
/// Base des objets qui font leur travail dans CustomStart et CustomUpdate.
/// </summary>
public class BaseObject : MonoBehaviour
{
    protected GameObject _gameObject;

    void Start()
    {
        _gameObject = gameObject;
        CustomStart();
    }

    void Update()
    {
        CustomUpdate();
    }

    protected virtual void CustomStart()
    {
    }

    protected virtual void CustomUpdate()
    {
    }
}

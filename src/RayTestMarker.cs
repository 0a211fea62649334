/*
 * Cycles this marker's material colour through red, yellow and green whenever
 * ClickAndTouchDetective reports that its GameObject was touched.
 */
using UnityEngine;

public class RayTestMarker : BaseObject
{
    private int _idx;
    private Color[] _colours = new Color[] { Color.red, Color.yellow, Color.green };
    private Material _material;

    protected override void CustomStart()
    {
        base.CustomStart();

        // Reading material gives this renderer its own material instance, so recolouring changes
        // only this marker; _idx starts at 0, so the first colour is red.
        _material = GetComponent<MeshRenderer>().material;
        _material.color = _colours[_idx];
		Debug.Log(_gameObject.name);
    }

    protected override void CustomUpdate()
    {
        base.CustomUpdate();

        if (ClickAndTouchDetective.Instance.WasObjectTouched(_gameObject))
        {
            //  Increment our colour 1-3, loop back to 1 if we are at 4
            if (++_idx == _colours.Length)
                _idx = 0;

            _material.color = _colours[_idx];
        }

    }
}

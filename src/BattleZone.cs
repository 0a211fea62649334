/*
 * Places a versus marker between two guides on the territory map and hands out free spots around
 * it. init puts the marker midway between the units, snaps it to the ground below and grows it in
 * with a scale tween. Update keeps the sign's visibility in step with showSign and turns it toward
 * the strategic camera. getCrdToMove walks a list of offsets and returns the first one that hits
 * ground and is clear of live guides. It records that offset so later calls skip it, until raz
 * empties the list.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleZone : LyokoElement
{
    public SpriteRenderer versus;
    public Color32 almostWhite;
    private Camera cameraLink;
    public ActionsCombat AC;

    private Vector3 pointEquidistant = new Vector3();
    private bool lookAtCamera;
    public bool showSign;
    private List<Vector3> removedLocations = new List<Vector3>();

    public void init(LyokoGuide executant, LyokoGuide opposant)
    {
        gameObject.transform.position = Vector3.zero;
        setTerritoire(executant.getTerritoire());
        gameObject.transform.SetParent(executant.getTerritoire().graph.transform);
        pointEquidistant = (executant.gameObject.transform.position + opposant.gameObject.transform.position) / 2;
        RaycastHit hit;
        // The ray starts 5 units above the midpoint and reaches 15 down, so ground from 5 above to
        // 10 below is found. On a miss, the midpoint's own height is kept.
        if (Physics.Raycast(pointEquidistant + (Vector3.up * 5), Vector3.down, out hit, 15f, LayerMask.GetMask(new string[] { "territoireVmap", "terrainSurvol" })))
        {
            pointEquidistant = new Vector3(pointEquidistant.x, hit.point.y, pointEquidistant.z);
        }
        transform.position = pointEquidistant;
        transform.localScale = Vector3.zero;
        gameObject.SetActive(true);
        transform.DOScale(25, 2f);
        cameraLink = GameObject.Find("RTCam_Strategic").GetComponent<Camera>();
        lookAtCamera = true;
        versus.color = Color.black;
    }

    public override void OnMouseDownRaycast()
    {
        if (AC.isOpen(false) == false)
        {
            AC.execution(true);
        }
    }

    public override void OnMouseOverRaycast()
    {
        versus.DOColor(almostWhite, 1f);
    }

    public override void OnMouseExitRaycast()
    {
        versus.DOColor(Color.black, 1f);
    }

    void Update()
    {
        if (versus.gameObject.activeSelf == true && showSign == false)
        {
            versus.gameObject.SetActive(false);
        }
        else if (versus.gameObject.activeSelf == false && showSign == true)
        {
            versus.gameObject.SetActive(true);
        }

        if (lookAtCamera == true)
        {
            versus.gameObject.transform.LookAt(cameraLink.transform);
        }

    }

    public void raz()
    {
        transform.DOScale(0, 1f).OnComplete(setFalse);
        removedLocations.Clear();
    }

    void setFalse()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns a point local to the territory transform, or (9999, 9999, 9999) when no offset is
    /// usable. withTerrainSurvol also accepts the terrainSurvol layer as ground.
    /// </summary>
    public Vector3 getCrdToMove(bool withTerrainSurvol=false)
    {
        RaycastHit hit = new RaycastHit();
        Vector3 toReturn = new Vector3(9999, 9999, 9999);
        bool placeFree = true;
        foreach (var offset in VirtTargetConfig.offsetList)
        {
            placeFree = true;
            Vector2 localPos = new Vector2(offset.x, offset.z);
            // Entries are stored as (x, z) Vector2 values converted to Vector3 and read back as
            // Vector2. The check therefore compares only an offset's x and z.
            foreach (Vector2 removedLocation in removedLocations)
            {
                if (removedLocation == localPos)
                {
                    placeFree = false;
                    break;
                }
            }
            if (placeFree == true && ((withTerrainSurvol == false && Physics.Raycast(transform.position + offset + Vector3.up * 5, Vector3.down, out hit, 10f, LayerMask.GetMask(new string[] { "territoireVmap" }))) || (withTerrainSurvol == true && Physics.Raycast(transform.position + offset + Vector3.up * 5, Vector3.down, out hit, 10f, LayerMask.GetMask(new string[] { "territoireVmap", "terrainSurvol" })))))
            {
                Debug.DrawLine(transform.position + offset + Vector3.up * 5, hit.point, Color.green, 10);
                // A spot is rejected when any live guide on the same territory is within 2 units
                // of the hit point, or of the hit point shifted by plus or minus
                // LyokoGuide.virtOffset.
                foreach (var lg in LyokoGuide.liste)
                {
                    if (!lg.recyclable && lg.getTerritoire() == getTerritoire())
                    {
                        if (Vector3.Distance(hit.point, lg.transform.position) < 2)
                        {
                            placeFree = false;
                            break;
                        }
                        if (Vector3.Distance(hit.point - LyokoGuide.virtOffset, lg.transform.position) < 2)
                        {
                            placeFree = false;
                            break;
                        }
                        if (Vector3.Distance(hit.point + LyokoGuide.virtOffset, lg.transform.position) < 2)
                        {
                            placeFree = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                Debug.DrawLine(transform.position + offset + Vector3.up * 5, Vector3.down * 10, Color.grey, 7);
                placeFree = false;
            }
            if (placeFree == true)
            {
                toReturn = getTerritoire().transform.InverseTransformPoint(hit.point);
                // Reserving the chosen offset makes the next call return a different spot.
                removedLocations.Add(new Vector2(offset.x, offset.z));
                break;
            }
        }
        return toReturn;
    }
}

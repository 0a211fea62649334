/*
 * Sets up a RawImage preview of a warrior model: it colors the image, switches between two render
 * cameras and swaps the mesh and wireframe texture of the transLG model. CallInit finds transLG
 * and both cameras by scene object name and caches their components, so it must run before setMode
 * or setCostume. CallInit ends by calling setMode with no warrior, which gives the plain look.
 * setMode chooses one of three looks from the warrior's state.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScannChoiceLG : MonoBehaviour
{
	public Color32 virtCompleteColor;
	public Color32 frontiereColor;
	public List<Mesh> listeMeshes = new List<Mesh>();
	public List<Texture> listeTextures = new List<Texture>();

	public Material virtCompleteMaterial;
	[HideInInspector]
	public GameObject RTCam_LG_virtComplete;
	[HideInInspector]
	public GameObject RTCam_LG_virt;
	[HideInInspector]
	public TransLG transLG;
	[HideInInspector]
	public MeshFilter meshFilter;
	[HideInInspector]
	public MeshRenderer meshRenderer;
	[HideInInspector]
	public Animator transLG_anim;

	public void CallInit()
	{
		transLG = GameObject.Find("transLG").GetComponent<TransLG>();
        transLG_anim = transLG.gameObject.GetComponent<Animator>();
        meshFilter = transLG.gameObject.GetComponent<TransLG>().LGModel.GetComponent<MeshFilter>();
        meshRenderer = transLG.gameObject.GetComponent<TransLG>().LGModel.GetComponent<MeshRenderer>();
		RTCam_LG_virtComplete = GameObject.Find("RTCam_LG_virtComplete");
		RTCam_LG_virt = GameObject.Find("RTCam_LG_virt");
		this.setMode();
	}

	public void setMode(LyokoGuerrier lg=null)
	{
		bool activer_virtComplete = false;
		if (lg != null && lg.isVirt() == true )
		{
            GetComponent<UnityEngine.UI.RawImage>().material = virtCompleteMaterial;
			this.GetComponent<UnityEngine.UI.RawImage>().color = virtCompleteColor;
			activer_virtComplete = true;
		}
		else
		if (lg != null && lg.isFront() == true )
		{
            GetComponent<UnityEngine.UI.RawImage>().material = virtCompleteMaterial;
			// Border warriors share the virt-complete material, and get the frontier color only
			// while their effacement is active.
			if (lg.frontiereProfil.effacementActif)
			{
				this.GetComponent<UnityEngine.UI.RawImage>().color = frontiereColor;
			}
			else
			{
				this.GetComponent<UnityEngine.UI.RawImage>().color = virtCompleteColor;
			}
			activer_virtComplete = true;
		}
		else
		{
            GetComponent<UnityEngine.UI.RawImage>().material = null;
			this.GetComponent<UnityEngine.UI.RawImage>().color = Color.white;
		}

		// Exactly one camera is active, and transLG.pl is enabled only in the plain look.
		RTCam_LG_virt.SetActive(!activer_virtComplete);
		RTCam_LG_virtComplete.SetActive(activer_virtComplete);
		transLG.pl.enabled = !activer_virtComplete;
	}

	public void setCostume(string nom)
	{
		// Every matching mesh or texture is applied, so with duplicate names the last one wins and
		// with no match the previous one stays; the object is activated either way.
		foreach(Mesh m in listeMeshes)
		{
			if (m.name == nom)
			{
				meshFilter.mesh = m;
			}
		}

		foreach(Texture t in listeTextures)
		{
			if (t.name == "wireframe_" + nom)
			{
				meshRenderer.material.mainTexture = t;
			}
		}
		this.gameObject.SetActive(true);
	}
//##############################################
}

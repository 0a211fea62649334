/*
 * Xana code window: initialisation hands this object to the prefab through setAction. Opening
 * starts the xanaCodeAnm clip and GameScene.animCamGresillement, the Xana code sound waits until
 * opening has finished, and closing calls Camps.xana.checkAfterXanaClose.
 */
using EZCameraShake;
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using DG.Tweening.Plugins.Options;

public class ActionsXanaCode : ActionsF {
    public FXanaCodePrefab graph;
    public int secteurType;

    public ActionsXanaCode(string REFfcp="", float crdX=0,  float crdY=0,string Nfenetre="unnamed",bool LYOKOCONNECTneed=false, int sizeX=0, int sizeY=0):base(REFfcp,crdX,crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY){

    }

    public override void initialisation(FContentPrefab fenetreGameObject ){
						
        graph = fenetreGameObject.GetComponent<FXanaCodePrefab>();
		
		graph.setAction(this);
	}

    public override void onOpenStarted()
    {
        graph.anm.Play("xanaCodeAnm");
        GameScene.animCamGresillement();
    }
    public override void onOpenFinished()
    {
        audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonXanaCode);
    }
    public override void onCloseFinished()
    {
        //garantir une recharge correcte du Xana Code
        Camps.xana.checkAfterXanaClose();
    }


}

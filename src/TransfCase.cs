/*
 * Numbered UI cell whose methods switch its Image colour and Animator state between idle,
 * selected, scan, transfer and virtualisation looks, and pass its number to the transition
 * controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransfCase : MonoBehaviour
{
    public Text txtC;
    public int num;
    public Animator animator;

    private void Start()
    {
        this.txtC = this.txtC.GetComponent<Text>();
    }

    /// <summary>
    /// Forwards this cell's num to the transition controller's casevirt with true as the second
    /// argument.
    /// </summary>
    public void caseNumberVirt()
    {
        ActionsF.transition.casevirt(this.num, true);
    }

    public void caseSelect()
    {
        this.animator.Play("transfCaseSelectON", -1, 0f);
    }

    public void caseUnSelect()
    {
        this.animator.Play("transfCaseSelectOFF", -1, 0f);
    }

    /// <summary>
    /// Idle looks jump to the end of the idle clip by passing a normalised time of 1 instead of 0.
    /// </summary>
    public void illumineOff()
    {
        GetComponent<Image>().color = GameScene.colorParameters.btnTransBase;
        this.animator.Play("transfCaseAnmIdle", -1, 1f);
    }

    public void illumineTransf()
    {
        GetComponent<Image>().color = GameScene.colorParameters.btnTransTransf;
        this.animator.Play("transfCaseAnm");
    }

    public void illumineScann()
    {
        GetComponent<Image>().color = GameScene.colorParameters.btnTransScann;
        this.animator.Play("transfCaseAnmIdle", -1, 1f);
    }

    public void illumineVirt()
    {
        GetComponent<Image>().color = GameScene.colorParameters.btnTransTransf;
        this.animator.Play("transfCaseAnmIdle", -1, 1f);
    }

    public void animBlocage(bool onOff = false)
    {
        
    }
}

/*
 * Holds the guide panel's tip objects, which UIGuideMgr turns on one per tutorial step.
 */
using UnityEngine;

public class PnlGuideLogic : UILogicBase
{
    public GameObject NegoMoveTipsGo;
    public GameObject NegoAttackTipsGo;
    public GameObject NegoBulletTipsGo;
    public GameObject NegoWeaponTipsGo;
    public GameObject NegoGoTipsGo;
    public GameObject NegoInfoTipsGo;
    public GameObject NegoItemAttackGo;
    public GameObject NegoStarTipsGo;

    /// <summary>
    /// 隐藏所有的提示
    /// </summary>
    public void HideAllTips()
    {
        // Turns off every tip. UIGuideMgr calls this before showing a step's tip so that earlier
        // tips do not stay up.
        NegoMoveTipsGo.SetActive(false);
        NegoAttackTipsGo.SetActive(false);
        NegoBulletTipsGo.SetActive(false);
        NegoWeaponTipsGo.SetActive(false);
        NegoGoTipsGo.SetActive(false);
        NegoInfoTipsGo.SetActive(false);
        NegoItemAttackGo.SetActive(false);
        NegoStarTipsGo.SetActive(false);
    }
}

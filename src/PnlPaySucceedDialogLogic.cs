/*
 * Shows a purchase reward on top of the game. The main canvas is hidden from Start until OK, which
 * destroys the dialog and shows the canvas again. PnlShop calls ShowAward right after creating the
 * dialog.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 支付成功弹出面板
/// </summary>
public class PnlPaySucceedDialogLogic : UILogicBase
{
    public GameObject ItemHeart;
    public GameObject ItemWeapon;
    public GameObject ItemBullet;
    public Button BtnOK;

    void Start()
    {
        Init();
        InitBtnOk();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        UIManager.self.GetMainCanvasObj().SetActive(false);
    }

    private void InitBtnOk()
    {
        BtnOK.onClick.AddListener(OnClickBtnOK);
    }

    /// <summary>
    /// 点击OK按钮
    /// </summary>
    private void OnClickBtnOK()
    {
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlPaySucceedDialogLogic);
        UIManager.self.GetMainCanvasObj().SetActive(true);
        Audio.playClick();
    }


    /// <summary>
    /// Activates the item that matches awardType and writes awardNum into its TextC_ItemValue
    /// child; for example, (bullet, 50) shows ItemBullet with 50. Items enabled by earlier calls
    /// stay active.
    /// </summary>
    public void ShowAward(AwardType awardType, int awardNum)
    {
        GameObject itemGo = null;
        if (awardType == AwardType.heart)
        {
            ItemHeart.SetActive(true);
            itemGo = ItemHeart;
        }

        if (awardType == AwardType.weapon)
        {
            ItemWeapon.SetActive(true);
            itemGo = ItemWeapon;
        }

        if (awardType == AwardType.bullet)
        {
            ItemBullet.SetActive(true);
            itemGo = ItemBullet;
        }

        Transform textTrans = itemGo.transform.Find("TextC_ItemValue");
        Text text = textTrans.GetComponent<Text>();
        text.text = awardNum.ToString();
    }
}

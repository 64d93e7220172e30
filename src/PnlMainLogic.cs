/*
 * Main menu buttons: play opens the level list, shop opens PnlShop, and exit quits the
 * application.
 */
using UnityEngine;

public class PnlMainLogic : UILogicBase
{
    /// <summary>
    /// 点击开始游戏按钮
    /// </summary>
    public void OnClickPlayBtn()
    {
        Audio.playClick();
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlMain);
        UIManager.self.CreateUILogic(UILogicGlobalEnum.PnlLevel);
    }

    /// <summary>
    /// 点击商店按钮
    /// </summary>
    public void OnClickShopBtn()
    {
        Audio.playClick();
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlMain);
        var pnlShop = UIManager.self.CreateUILogic(UILogicGlobalEnum.PnlShop) as PnlShop;
        // PnlShop destroys itself on back and then calls this, so the main panel is rebuilt after
        // leaving the shop.
        pnlShop.onClickBlackBtn = () =>
        {
            UIManager.self.CreateUILogic(UILogicGlobalEnum.PnlMain);
        };
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void OnClickExitBtn()
    {
        Audio.playClick();
        Application.Quit();
    }
}

/*
 * Death dialog variant in which OK opens the shop instead of reviving. Closing destroys this
 * variant's own panel before it shows the fight panel. When the shop's back button is pressed, the
 * callback reopens the plain death dialog if a heart is now available, or this shop dialog again
 * if not; Cancel keeps the base behavior.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

//确认结束当前关卡对话框的逻辑类
public class PnlConfirmDialogLogicDeadGoShop : PnlConfirmDialogLogicDead
{
    protected override void OnClickClose()
    {
        //销毁确认结束关卡对话框界面
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlConfirmDialogLogicDeadGoShop);
        //实例化战场界面
        UIManager.self.CreateUILogic(UILogicGlobalEnum.PnlFight);
    }

    //跳到商店界面。
    protected override void OnClickOk()
    {
        //销毁确认结束关卡对话框界面
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlConfirmDialogLogicDeadGoShop);

        var logic = UIManager.self.CreateUILogic(UILogicGlobalEnum.PnlShop) as PnlShop;
        logic.onClickBlackBtn = () =>
        {
            // Checked when the button is pressed, so hearts bought in the shop count.
            var bHas = PlayerDatas.self.isCanUseItem(AwardType.heart);
            if (bHas)
            {
                UIManager.self.CreateUILogicInTop(UILogicGlobalEnum.PnlConfirmDialogDead);
            }
            else
            {
                UIManager.self.CreateUILogicInTop(UILogicGlobalEnum.PnlConfirmDialogLogicDeadGoShop);
            }
        };

        Audio.playClick();
    }

    //继续游戏按钮
    protected override void OnClickCancel()
    {
        base.OnClickCancel();
    }
}

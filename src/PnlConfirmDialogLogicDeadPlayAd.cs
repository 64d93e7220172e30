/*
 * Death dialog variant in which OK plays an interstitial ad and, once it succeeds, revives the
 * player without spending a heart. If the ad fails, only a log line is written and the dialog
 * stays open. Closing destroys this variant's own panel.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

//确认结束当前关卡对话框的逻辑类
public class PnlConfirmDialogLogicDeadPlayAd : PnlConfirmDialogLogicDead
{

    protected override void OnClickClose()
    {
        //销毁确认结束关卡对话框界面
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlConfirmDialogLogicDeadPlayAd);
        //实例化战场界面
        UIManager.self.CreateUILogic(UILogicGlobalEnum.PnlFight);
    }


    //继续游戏按钮
    protected override void OnClickCancel()
    {
        base.OnClickCancel();
    }

    protected override void OnClickOk()
    {
        Audio.playClick();
        //通知广告播放
        Debug.Log("--- Play Ad");
        AdAgency.self.PlayInterstitialAd(
            () =>
            {
                ReBirth(false);
            },
            () =>
            {
                Debug.Log("Dead : 播放广告失败");
            }
            );
    }
}

/*
 * Offers a rewarded ad before the level-complete dialog is shown. OK plays the ad and, if it
 * succeeds, sets the award multiple to 2 and then takes the Cancel path. Cancel replaces this
 * panel with PnlConfirmDialogNext on top. If the ad fails, only a log line is written.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

//确认结束当前关卡对话框的逻辑类
public class PnlConfirmDialogLogicNextAwardAd : UILogicBase
{
    public Button OkBtn;
    public Button CancelBtn;

    private void Start()
    {
        Init();
    }

    private void Init()
    {
        //给按钮添加事件
        OkBtn.onClick.AddListener(OnClickOk);
        CancelBtn.onClick.AddListener(OnClickCancel);
    }

    public void OnClickOk()
    {
        Audio.playClick();
        //播放广告
        AdAgency.self.PlayRewardedAd(
            () => {
                Global.self.SetAwardMultiple(2);
                // Reuses the Cancel path to swap panels, so the click sound plays a second time.
                OnClickCancel();
            },
            () => {
                Debug.Log("Award : 播放广告失败");                
            }
        );
    }

    public void OnClickCancel()
    {
        Audio.playClick();
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlConfirmDialogNextAwardAd);
        UIManager.self.CreateUILogicInTop(UILogicGlobalEnum.PnlConfirmDialogNext);
    }
}

/*
 * Handles the dialog shown when the player dies: OK revives the player at the recorded death
 * position, and Cancel moves on to the next map. Both paths lock the camera, restart power-up
 * creation, swap this dialog for the fight panel through OnClickClose and play the click sound.
 * The handlers are virtual, so subclasses reuse ReBirth and the cancel flow and change which panel
 * gets closed.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

//确认结束当前关卡对话框的逻辑类
public class PnlConfirmDialogLogicDead : UILogicBase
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

    /// <summary>
    /// 点击确认按钮
    /// </summary>
    protected virtual void OnClickOk()
    {
        ReBirth();
    }

    /// <summary>
    /// With needHeart false the player is revived without spending a heart; with true, one heart is
    /// subtracted after the dialog is swapped for the fight panel.
    /// </summary>
    protected void ReBirth(bool needHeart = true)
    {
        //复活角色
        Vector2 position = PlayerScript.deadPosition;
        Global.self.CreatePlayer(position);

        // Reads the instance that CreatePlayer just made, so this line must come after that call.
        var player = Global.self.playerInstance.GetComponent<PlayerScript>();
        player.DoInvulnerability(2f);

        //关闭当前确认框
        Global.self.lockCamera = true;
        Global.self.StartCreatePowerup();
        OnClickClose();
        if (needHeart)
        {
            PlayerDatas.self.SubItem(AwardType.heart, 1);
        }
        Audio.playClick();
    }
    /// <summary>
    /// 点击取消按钮
    /// </summary>
    protected virtual void OnClickCancel()
    {
        //进入下一个地图
        Global.self.gotoNextMap(Global.self.nextMap, false);
        Global.self.lockCamera = true;
        Global.self.StartCreatePowerup();
        OnClickClose();
        Audio.playClick();
    }

    //关闭当前窗口
    protected virtual void OnClickClose()
    {
        //销毁确认结束关卡对话框界面
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlConfirmDialogDead);
        //实例化战场界面
        UIManager.self.CreateUILogic(UILogicGlobalEnum.PnlFight);
    }
}

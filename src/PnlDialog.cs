/*
 * Simple message dialog whose OK button, wired in Start, destroys the PnlDialog panel and plays
 * the click sound.
 */
using UnityEngine.UI;
using UnityEngine;


//顶部的UI的逻辑类。
public class PnlDialog : UILogicBase
{

    //成员变量
    public Text DiglogText;
    public Button DialogBtnOk;
    

    private void Start()
    {
        DialogBtnOk.onClick.AddListener(OnClickOkBtn);
    }

    

    //点击确认按钮，关闭对话框
    public void OnClickOkBtn()
    {
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlDialog);
        Audio.playClick();
    }






}

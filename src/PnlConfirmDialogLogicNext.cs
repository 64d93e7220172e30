/*
 * Shows the level-complete dialog with one random award and a button to continue. At Start it asks
 * Global for a random award type and count, activates the matching item object and writes the
 * count into that object's TextC_ItemValue child. The Next button shows the fight panel, calls
 * setLevelCount(-1), moves to the map for the level count, destroys this dialog and locks the
 * camera.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

//确认结束当前关卡对话框的逻辑类
public class PnlConfirmDialogLogicNext : UILogicBase
{

    public GameObject ItemHeart;
    public GameObject ItemWeapon;
    public GameObject ItemBullet;

    public Button BtnNext;

    private void Start()
    {
        InitBtnNext();
        InitAward();

    }

    //初始化按钮的信息
    private void InitBtnNext()
    {
        BtnNext.onClick.AddListener(OnClickBtnNext);
    }

    //结束对话框对应逻辑.
    private void OnClickBtnNext()
    {
        //实例化战场界面
        UIManager.self.CreateUILogic(UILogicGlobalEnum.PnlFight);
        Global.self.setLevelCount(-1);
        //进入下一关
        Global.self.gotoNextMapByLevelCount();
       

        //销毁确认结束关卡对话框界面
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlConfirmDialogNext);
        Global.self.lockCamera = true;
        Audio.playClick();
    }

    private void InitAward()
    {
        AwardType type = AwardType.none;
        int count = 0;
        // Fills type and count by reference, starting from none and 0.
        Global.self.GetRandomAward(ref type, ref count);

        GameObject go = null;
        // The three checks are independent, and each award type activates only its own item
        // object.
        if (type == AwardType.heart)
        {
            ItemHeart.SetActive(true);
            go = ItemHeart;
        }
        if (type == AwardType.weapon)
        {
            ItemWeapon.SetActive(true);
            go = ItemWeapon;
        }
        if (type == AwardType.bullet)
        {
            ItemBullet.SetActive(true);
            go = ItemBullet;
        }

        // Looks up the text child by name, so the child in the prefab must be named exactly
        // TextC_ItemValue.
        var value = go.transform.Find("TextC_ItemValue");
        var text = value.GetComponent<Text>();
        text.text = count.ToString();
    }
}

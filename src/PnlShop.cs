/*
 * Sells item packs of 10, 50 or 100 through the pay agency singleton and grants them on success.
 * OnClickBuyCommon stores the pending type, count and price, sets _isBuying and starts payment.
 * The agency then sends an order number, which is forwarded as a charge request, and then a
 * result. On success the result adds the items, opens PnlPaySucceedDialogLogic and reports the
 * charge. HandlePurchaseResult is a second grant path keyed by a product id string.
 */
using System;
using UnityEngine;

public class PnlShop : UILogicBase
{
    public OnClickCallBack onClickBlackBtn;
    /// <summary>
    /// True from the start of a payment until its result callback arrives, and it blocks further
    /// purchases meanwhile.
    /// </summary>
    private bool _isBuying;

    /// <summary>
    /// Details of the pending purchase. They outlive it and are overwritten by the next one,
    /// because the callbacks get back only an order number or a result.
    /// </summary>
    private int _curAwardNum;
    private int _curUnitPrice;
    private AwardType _curBuyAwardType = AwardType.none;

    private string _curOrderNumber = string.Empty;

    void Start()
    {
        // Plain assignment, so each Start replaces the agency's earlier callbacks and results go
        // to the newest shop.
        YiJieAgency.self.onPayResultCallback = YiJiePayResultCallback;
        YiJieAgency.self.onPayOderNoCallBack = YiJiePayOderNoCallBack;
    }

    #region YiJie

    public void YiJiePayOderNoCallBack(string orderNumber)
    {
        Debug.Log("----------------YiJiePayOderNoCallBack : " + orderNumber);
        _curOrderNumber = orderNumber;
        // Enum comparisons use the underlying number, so the type must lie from 0 up to, but not
        // including, AwardType.max.
        if ((_curAwardNum > 0) && (_curBuyAwardType >= 0) && (_curBuyAwardType < AwardType.max) && (_curUnitPrice > 0))
        {
            string channelID = YiJieAgency.self.getChannelId();
            TalkingDataAgency.self.onChargeRequest(orderNumber, string.Format("{0}x{1}", _curBuyAwardType, _curAwardNum), _curUnitPrice / 100, "CNY", 0, channelID);
        }
        else
        {
            Debug.LogError(string.Format("获得订单号出错, {0}x{1}, 价钱 : {2}", _curBuyAwardType, _curAwardNum, _curUnitPrice));
        }
    }

    public void YiJiePayResultCallback(bool isSucceed, string info)
    {
        Debug.Log("----------------YiJIePayResultCallback.info : " + info);
        if (isSucceed)
        {
            if ((_curAwardNum > 0) && (_curBuyAwardType >= 0) && (_curBuyAwardType < AwardType.max))
            {
                PlayerDatas.self.AddItem(_curBuyAwardType, _curAwardNum);

                var dialog = UIManager.self.CreateUILogicInTop(UILogicGlobalEnum.PnlPaySucceedDialogLogic) as PnlPaySucceedDialogLogic;
                dialog.ShowAward(_curBuyAwardType, _curAwardNum);
                TalkingDataAgency.self.OnChargeSuccess(_curOrderNumber);
            }
            else
            {
                Debug.LogError(string.Format("购买商品出错, {0}x{1}", _curBuyAwardType, _curAwardNum));
            }
        }
        // Cleared after any reported result, successful or not, so the buy buttons work again.
        _isBuying = false;
    }

    #endregion

    /// <summary>
    /// 处理购买结果
    /// </summary>
    public void HandlePurchaseResult(string productId, bool result)
    {
        if (result)
        {
            // Expects the form type_count; for example, weapon_50 gives AwardType.weapon and 50.
            // Any other number of parts is only logged. Enum.Parse and int.Parse throw on an
            // unknown type name or a non-numeric count.
            string[] splits = productId.Split('_');
            if (splits.Length == 2)
            {
                string key = splits[0];
                AwardType type = (AwardType)Enum.Parse(typeof(AwardType), key);
                int num = int.Parse(splits[1]);
                PlayerDatas.self.AddItem(type, num);

                var dialog = UIManager.self.CreateUILogicInTop(UILogicGlobalEnum.PnlPaySucceedDialogLogic) as PnlPaySucceedDialogLogic;
                dialog.ShowAward(type, num);
            }
            else
            {
                Debug.Log(string.Format("productId : {0} 格式不对", productId));
            }
        }
    }

    /// <summary>
    /// 返回按钮
    /// </summary>
    public void OnClickBackBtn()
    {
        UIManager.self.DestoryUILogic(UILogicGlobalEnum.PnlShop);
        if (onClickBlackBtn != null)
        {
            onClickBlackBtn();
        }
        Audio.playClick();
    }

    /// <summary>
    /// 购买 heart 10 个
    /// </summary>
    public void OnClickBuyForHeart_x10()
    {
        OnClickBuyCommon(AwardType.heart, 10);
    }

    /// <summary>
    /// 购买 weapon 10 个
    /// </summary>
    public void OnClickBuyForWeapon_x10()
    {
        OnClickBuyCommon(AwardType.weapon, 10);
    }

    /// <summary>
    /// 购买 bullet 10 个
    /// </summary>
    public void OnClickBuyForBullet_x10()
    {
        OnClickBuyCommon(AwardType.bullet, 10);
    }

    /// <summary>
    /// 购买 heart 50 个
    /// </summary>
    public void OnClickBuyForHeart_x50()
    {
        OnClickBuyCommon(AwardType.heart, 50);
    }

    /// <summary>
    /// 购买 weapon 50 个
    /// </summary>
    public void OnClickBuyForWeapon_x50()
    {
        OnClickBuyCommon(AwardType.weapon, 50);
    }

    /// <summary>
    /// 购买 bullet 50 个
    /// </summary>
    public void OnClickBuyForBullet_x50()
    {
        OnClickBuyCommon(AwardType.bullet, 50);
    }

    /// <summary>
    /// 购买 heart 100 个
    /// </summary>
    public void OnClickBuyForHeart_x100()
    {
        OnClickBuyCommon(AwardType.heart, 100);
    }

    /// <summary>
    /// 购买 weapon 100 个
    /// </summary>
    public void OnClickBuyForWeapon_x100()
    {
        OnClickBuyCommon(AwardType.weapon, 100);
    }

    /// <summary>
    /// 购买 bullet 100 个
    /// </summary>
    public void OnClickBuyForBullet_x100()
    {
        OnClickBuyCommon(AwardType.bullet, 100);
    }

    /// <summary>
    /// 通用购买方法
    /// </summary>
    public void OnClickBuyCommon(AwardType type, int num)
    {
        if (_isBuying)
        {
            Debug.Log("------ Buying ---- ");
            return;
        }

        int price = 0;
        int amount = 1;
        // userInfo is sent with the payment, for example heart|10. The display name joins the
        // award's describe text with x and the count.
        string userInfo = string.Format("{0}|{1}", type.ToString(), num);
        string name = string.Format("{0}x{1}", InfoAward.info[type].describe, num);
        string notifyUrl = "http://pay-notify.example:5555/cp/user/paylog/sync";

        if (num == 10)
        {
            price = 300;
        }
        if (num == 50)
        {
            price = 600;
        }
        if (num == 100)
        {
            price = 800;
        }

        price = 100;

        // The flag and the pending details are set before pay so the callbacks, which come later,
        // find them in place.
        _isBuying = true;
        _curBuyAwardType = type;
        _curAwardNum = num;
        _curUnitPrice = price;

        YiJieAgency.self.pay(price, name, amount, userInfo, notifyUrl);

        Audio.playClick();
    }
}

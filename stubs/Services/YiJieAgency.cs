// Stand-in for the payment SDK's agency: no payment can be made here. Each order gets a new number
// and is answered unpaid; it calls no notify address.
using System;

public class YiJieAgency
{
    public static YiJieAgency self = new YiJieAgency();

    public Action<string> onPayOderNoCallBack;
    public Action<bool, string> onPayResultCallback;
    int _orderCount;

    public void pay(int price, string name, int amount, string userInfo, string notifyUrl)
    {
        _orderCount++;
        onPayOderNoCallBack(string.Format("stand-in-{0}", _orderCount));
        onPayResultCallback(false, "unpaid: payments are not available");
    }

    public string getChannelId()
    {
        return "stand-in";
    }
}

// Stand-in for the analytics SDK's agency: each event is logged, nothing is sent.
using UnityEngine;

public class TalkingDataAgency
{
    public static TalkingDataAgency self = new TalkingDataAgency();

    public void OnUse(string item, int number)
    {
        Debug.Log(string.Format("TalkingData: use {0} x{1}", item, number));
    }

    public void onChargeRequest(string orderId, string iapId, double amount, string currency, double virtualAmount, string paymentType)
    {
        Debug.Log(string.Format("TalkingData: charge request {0} {1} {2} {3} {4} {5}", orderId, iapId, amount, currency, virtualAmount, paymentType));
    }

    public void OnChargeSuccess(string orderId)
    {
        Debug.Log(string.Format("TalkingData: charge success {0}", orderId));
    }
}

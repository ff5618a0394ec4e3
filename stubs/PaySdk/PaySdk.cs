// Stand-in for the platform's pay SDK: the billing service that the Android activity's doSdkPay hands an order to
// (product, access token, price in hundredths, account id, log-in account, player name, server name). It takes no
// payment: each order is kept and answered unpaid. A paid order reaches the game only as its server's pay-result push.
using System.Collections.Generic;
using UnityEngine;

public static class PaySdk
{
    /// <summary>The orders handed over, in turn, each as the activity's doSdkPay got its arguments.</summary>
    public static readonly List<object[]> Orders = new List<object[]>();

    public static void doSdkPay(object[] order)
    {
        Orders.Add(order);
        Debug.Log("pay SDK: order " + string.Join(" ", order).Replace("\0", "") + ": unpaid");
    }
}

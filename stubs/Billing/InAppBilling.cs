// Stand-in for the in-app billing service: every purchase answers unpaid unless a test makes purchases pay.
using System;
using UnityEngine;

public static class InAppBilling
{
    private static bool paid;

    /// <summary>
    /// For tests: makes the purchases that follow pay (or not).
    /// </summary>
    public static void SetPaid(bool isPaid)
    {
        paid = isPaid;
    }

    /// <summary>
    /// Asks to buy the product and answers at once: paid or not, the purchase data and its signature.
    /// </summary>
    public static void Purchase(string productId, Action<bool, string, string> answer)
    {
        Debug.Log("Billing: " + productId + (paid ? " paid" : " not paid"));
        answer(paid, paid ? "{\"productId\":\"" + productId + "\"}" : "", "");
    }
}

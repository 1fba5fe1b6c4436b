// Stand-in for the OpenIAB billing plug-in (OnePF): every purchase is answered unpaid, unless a test's own call says paid.
using System;
using UnityEngine;

namespace OnePF
{
    public class Purchase
    {
        public string Sku;
    }

    public static class OpenIABEventManager
    {
        public static Action<Purchase> purchaseSucceededEvent;
    }

    public static class OpenIAB
    {
        // Set only by a test's own call.
        public static bool answerPaid;

        public static void purchaseProduct(string sku)
        {
            Engine.Log("[billing] purchase " + sku + (answerPaid ? ": paid" : ": unpaid"));
            if (answerPaid)
                Engine.Safe(() => OpenIABEventManager.purchaseSucceededEvent?.Invoke(new Purchase { Sku = sku }));
        }
    }
}

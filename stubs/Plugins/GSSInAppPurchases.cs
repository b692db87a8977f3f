// Stand-in for the in-app billing SDK wrapper: the billing service is not rebuilt. Every purchase
// answers unpaid; nothing here can make it pay.
using System;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);
    void PurchaseFailed(string sku);
}

public static class GSSInAppPurchases
{
    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        Console.WriteLine("[purchase] " + sku + ": unpaid");
        listener.PurchaseFailed(sku);
    }
}

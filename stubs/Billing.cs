// Stand-in for the in-app billing plug-in (not the store): a purchase is answered unpaid on a later
// frame, as a store answers, and nothing is charged. Only a test's own call to
// GoogleIABAgent.PurchaseCompleted completes one; item data is what GoogleIABAgent.ItemDataReady hands in.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleIABReceipt
{
    public string productId;
}

public class GoogleIABItem
{
    public string productId;
    public string FormattedPrices;
}

public static class GoogleIABAgent
{
    public static event Action<GoogleIABReceipt> OnPurchaseCompleted;
    public static event Action<string, string> OnPurchaseFailed;
    public static event Action<string> OnPurchaseCancelled;
    public static event Action<string> OnPurchaseCancelledByGoogle;
    public static event Action OnItemDataReady;

    public static void PurchaseCompleted(GoogleIABReceipt receipt) => OnPurchaseCompleted?.Invoke(receipt);
    public static void PurchaseFailed(string sku, string error) => OnPurchaseFailed?.Invoke(sku, error);

    public static void ItemDataReady(params GoogleIABItem[] items)
    {
        IAB_Manager.Instance.items.AddRange(items);
        OnItemDataReady?.Invoke();
    }
}

public class IAB_Manager : MonoBehaviour
{
    static IAB_Manager instance;
    public static IAB_Manager Instance => instance ? instance : instance = new GameObject("IAB_Manager").AddComponent<IAB_Manager>();

    internal readonly List<GoogleIABItem> items = new List<GoogleIABItem>();
    readonly Queue<string> asked = new Queue<string>();

    public void PurchaseItem(string sku) => asked.Enqueue(sku);

    public GoogleIABItem GetItem(string sku) => items.Find(i => i.productId == sku);

    void Update()
    {
        while (asked.Count > 0)
            GoogleIABAgent.PurchaseFailed(asked.Dequeue(), "not paid");
    }
}

// Stand-in for Stan's Assets' Android billing (AndroidInAppPurchaseManager, AndroidNative.purchase, the
// store's BillingResult, GooglePurchaseTemplate, GoogleProductTemplate and inventory). No store is there:
// the store connects and lists what it holds, and each answer reaches the listeners on the next frame, as
// the device's would. A purchase comes back not bought (response 1) unless a test's own call has paid it
// (Pay); a bought purchase stays in the inventory until it is consumed.
using System.Collections.Generic;
using UnionAssets.FLE;
using UnityEngine;

/// <summary>
/// Pay marks a product as paid once; AndroidNative.purchase uses that mark up, stores the new
/// purchase in the inventory by its SKU, and queues the answer, while consume removes it again;
/// Update hands queued answers to the listeners registered for their event names, each wrapped in a
/// CEvent.
/// </summary>
public enum GooglePurchaseState { PURCHASED }

public class GooglePurchaseTemplate
{
    public string orderId;
    public string packageName;
    public string SKU;
    public long time;
    public GooglePurchaseState state;
    public string token;
    public string developerPayload;
    public string originalJson;
}

public class GoogleProductTemplate
{
}

public class BillingResult
{
    public readonly int response;
    public readonly string message;
    public readonly GooglePurchaseTemplate purchase;

    public BillingResult(int response, string message, GooglePurchaseTemplate purchase = null)
    {
        this.response = response;
        this.message = message;
        this.purchase = purchase;
    }

    public bool isSuccess { get { return response == 0; } }
}

/// <summary>The store's products and the purchases bought and not consumed yet.</summary>
public class AndroidInventory
{
    readonly Dictionary<string, GoogleProductTemplate> products = new Dictionary<string, GoogleProductTemplate>();
    readonly Dictionary<string, GooglePurchaseTemplate> purchases = new Dictionary<string, GooglePurchaseTemplate>();

    internal void AddProduct(string sku)
    {
        if (!products.ContainsKey(sku)) products.Add(sku, new GoogleProductTemplate());
    }

    internal void AddPurchase(GooglePurchaseTemplate purchase) { purchases[purchase.SKU] = purchase; }

    internal bool RemovePurchase(string sku, out GooglePurchaseTemplate purchase) { return purchases.Remove(sku, out purchase); }

    public GoogleProductTemplate GetProductDetails(string sku)
    {
        GoogleProductTemplate product;
        return products.TryGetValue(sku, out product) ? product : null;
    }

    public bool IsProductPurchased(string sku) { return purchases.ContainsKey(sku); }

    public GooglePurchaseTemplate GetPurchaseDetails(string sku)
    {
        GooglePurchaseTemplate purchase;
        return purchases.TryGetValue(sku, out purchase) ? purchase : null;
    }
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
    readonly Dictionary<string, List<DataEventHandlerFunction>> listeners = new Dictionary<string, List<DataEventHandlerFunction>>();
    readonly List<KeyValuePair<string, BillingResult>> answers = new List<KeyValuePair<string, BillingResult>>();
    readonly HashSet<string> paid = new HashSet<string>();
    readonly AndroidInventory _inventory = new AndroidInventory();
    int orders;

    public bool IsConnectd { get; private set; }

    public AndroidInventory inventory { get { return _inventory; } }

    /// <summary>Test call: the next purchase of this product is paid.</summary>
    public void Pay(string sku) { paid.Add(sku); }

    /// <summary>Test call: a purchase bought earlier and not consumed, with its payload.</summary>
    public GooglePurchaseTemplate AddUnconsumedPurchase(string sku, string developerPayload)
    {
        GooglePurchaseTemplate purchase = NewPurchase(sku, developerPayload);
        _inventory.AddPurchase(purchase);
        return purchase;
    }

    public void addProduct(string sku) { _inventory.AddProduct(sku); }

    public void addEventListener(string eventName, DataEventHandlerFunction handler)
    {
        List<DataEventHandlerFunction> list;
        if (!listeners.TryGetValue(eventName, out list)) listeners[eventName] = list = new List<DataEventHandlerFunction>();
        list.Add(handler);
    }

    public void removeEventListener(string eventName, DataEventHandlerFunction handler)
    {
        List<DataEventHandlerFunction> list;
        if (listeners.TryGetValue(eventName, out list)) list.Remove(handler);
    }

    public void loadStore()
    {
        IsConnectd = true;
        Answer("on_billing_setup_finished", new BillingResult(0, "Setup successful."));
    }

    public void retrieveProducDetails()
    {
        Answer("on_retrieve_produc_finished", new BillingResult(0, "Inventory refresh successful."));
    }

    public void consume(string sku)
    {
        GooglePurchaseTemplate purchase;
        if (_inventory.RemovePurchase(sku, out purchase))
            Answer("on_product_consumed", new BillingResult(0, "Successful consume.", purchase));
        else
            Answer("on_product_consumed", new BillingResult(8, "Item not owned."));
    }

    internal void Purchase(string sku, string developerPayload)
    {
        if (!paid.Remove(sku))
        {
            Answer("on_product_purchased", new BillingResult(1, "Not paid."));
            return;
        }
        GooglePurchaseTemplate purchase = NewPurchase(sku, developerPayload);
        // A purchase of a product already bought and not consumed replaces the earlier one here
        // and answers success; Google Play billing refuses such a purchase with response 7 (item
        // already owned).
        _inventory.AddPurchase(purchase);
        Answer("on_product_purchased", new BillingResult(0, "Success", purchase));
    }

    GooglePurchaseTemplate NewPurchase(string sku, string developerPayload)
    {
        orders++;
        GooglePurchaseTemplate purchase = new GooglePurchaseTemplate
        {
            orderId = "GPA.0000-" + orders, packageName = Application.identifier, SKU = sku,
            time = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), state = GooglePurchaseState.PURCHASED,
            token = "token-" + orders, developerPayload = developerPayload
        };
        purchase.originalJson = Newtonsoft.Json.JsonConvert.SerializeObject(new
        {
            purchase.orderId, purchase.packageName, productId = sku, purchaseTime = purchase.time,
            purchaseState = 0, purchase.developerPayload, purchaseToken = purchase.token
        });
        return purchase;
    }

    void Answer(string eventName, BillingResult result)
    {
        answers.Add(new KeyValuePair<string, BillingResult>(eventName, result));
    }

    void Update()
    {
        KeyValuePair<string, BillingResult>[] due = answers.ToArray();
        answers.Clear();
        foreach (KeyValuePair<string, BillingResult> answer in due)
        {
            List<DataEventHandlerFunction> list;
            if (!listeners.TryGetValue(answer.Key, out list)) continue;
            foreach (DataEventHandlerFunction handler in list.ToArray()) handler(new CEvent(answer.Value));
        }
    }
}

public static class AndroidNative
{
    public static void purchase(string sku, string developerPayload)
    {
        AndroidInAppPurchaseManager.instance.Purchase(sku, developerPayload);
    }
}

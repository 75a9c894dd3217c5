/*
 * Implements InAppPurchase with empty methods, so connect, purchase, consume and restore calls all
 * do nothing.
 */
using UnityEngine;

public class DummyInAppPurchase : InAppPurchase
{
    public DummyInAppPurchase()
    {
    }

	public void Connect()
	{
	}
    public void Purchase(int shopTableID)
    {
    }
    public void ClearRestoration()
    {
    }
    public void Consume(string shopCode, bool needReport)
    {
    }
    public void RestorationConsume(RestorationPurchaseType restorationType)
    {
    }
    public void NextRestoration()
    {
    }
}

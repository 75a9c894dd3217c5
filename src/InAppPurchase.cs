/// <summary>
/// A store that sells products for real money (DummyInAppPurchase where there is none). Purchases
/// and their consumption are reported by the store; nothing is granted here: the game server grants
/// a purchase only on the store's receipt.
/// </summary>
public interface InAppPurchase
{
	void Connect();

	void Purchase(int shopTableID);

	void ClearRestoration();

	void Consume(string shopCode, bool needReport);

	void RestorationConsume(RestorationPurchaseType restorationType);

	void NextRestoration();
}

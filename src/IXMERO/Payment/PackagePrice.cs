/*
 * Contract for a purchasable package's price, as text, number and presence.
 */
namespace IXMERO.Payment
{
	interface PackagePrice
	{
		string GetFormattedPrice();
		float GetPrice();
		bool HasPackage();
	}
}

/*
 * Price of a Facebook payment product for a tier, fetched once at construction. HasPackage must be
 * true before GetPrice or GetFormattedPrice, which read the product.
 */
using UnityEngine;

namespace IXMERO.Payment
{
    public class FacebookPackagePrice : PackagePrice
    {
        private FacebookProduct product;

        public FacebookPackagePrice()
        {
            GetProduct(0);
        }

        public FacebookPackagePrice(int tier)
        {
            GetProduct(tier);
        }

        private void GetProduct(int tier)
        {
            product = FacebookIntegration.Instance.GetProduct(tier);
        }

        public string GetCurrencyCode()
        {
            return FacebookIntegration.Instance.UserCurrency;
        }

        public string GetFormattedPrice()
        {
            // Two decimals in the current culture, then the user's currency; e.g. 4.5 with USD
            // gives 4.50 USD.
            return string.Format("{0:0.00} {1}", GetPrice(), GetCurrencyCode());
        }

        public float GetPrice()
        {
            return product.price;
        }

        public bool HasPackage()
        {
            return product != null;
        }
    }
}

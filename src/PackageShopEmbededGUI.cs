/*
 * Shows up to one list slot per package product in a fixed array of list items. Each slot with a
 * matching product in _packageProductDatas is turned on and filled with the shared
 * _packageSaleData and its own product. Slots beyond the product count are hidden.
 */
using UnityEngine;
using System;
using System.Linq;

//----------------------------------------------------------------
// @brief  패키지 구매 임베디드 팝업창
//----------------------------------------------------------------

public class PackageShopEmbededGUI : PackageShopBaseGUI
{
    //----------------------------------------------------------------
    // :: 멤버 변수
    //----------------------------------------------------------------
    [SerializeField] private PackageShopListItem[] packageShopListItems;

    protected override void RefreshPackageProductInfo()
    {
        if (_packageProductDatas == null || packageShopListItems == null) return;
        for (int i = 0; i < packageShopListItems.Length; ++i)
        {
            if (packageShopListItems[i] != null)
            {
                // A slot is turned on before SetItemData runs, so SetItemData can still hide it
                // again when that product's data is incomplete.
                if (i < _packageProductDatas.Count)
                {
                    packageShopListItems[i].gameObject.SetActive(true);
                    packageShopListItems[i].SetItemData(_packageSaleData, _packageProductDatas[i]);
                }
                else
                {
                    packageShopListItems[i].gameObject.SetActive(false);
                }
            }
        }
    }
}

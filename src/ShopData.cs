/*
 * Holds one row of a shop table read from CSV, with 29 columns. These are ids for the entry,
 * package and item; counts and bonuses; several price columns; a sale factor; display and icon
 * settings; a country value; purchase-limit settings; and name and description text. ReadData
 * fills the row from a CsvReader by column position, and GetValueAtIndex reads a column back by
 * the same position. The iXxx constants record those positions, so adding or reordering a column
 * means changing the field, the constant, ReadData, GetValueAtIndex and CopyTo together. CopyTo
 * duplicates a row column by column into another instance.
 */
using System;
using UnityEngine;
using CsvHelper;

[System.Serializable]
public class ShopData {
	/// <summary>
	/// Each private field is Unity-serialized and backs the public property of the same name
	/// without the underscore. The properties add no checks.
	/// </summary>
	[SerializeField] private int _shopId;
	[SerializeField] private int _category;
	/// <summary>
	/// count and countBonus are read from neighbouring columns 2 and 3, and nothing here combines
	/// them.
	/// </summary>
	[SerializeField] private int _count;
	[SerializeField] private int _countBonus;
	[SerializeField] private int _packageId;
	[SerializeField] private int _packageGroupid;
	/// <summary>
	/// itemCategory is a byte while category is an int, so itemCategory only holds 0 to 255 against
	/// category's full int range.
	/// </summary>
	[SerializeField] private byte _itemCategory;
	[SerializeField] private int _itemId;
	[SerializeField] private int _firstBonus;
	[SerializeField] private int _equiptable;
	[SerializeField] private int _equiptable2;
	[SerializeField] private int _cashPrice;
	[SerializeField] private int _cashPriceSale;
	[SerializeField] private int _gamecashPrice;
	[SerializeField] private int _friendPrice;
	[SerializeField] private int _coinPrice;
	[SerializeField] private byte _tap;
	[SerializeField] private string _display;
	[SerializeField] private byte _displayNum;
	[SerializeField] private byte _sell;
	/// <summary>
	/// sale is the only float column and is parsed with GetField&lt;float&gt;, so column 20 may
	/// hold a fraction such as 0.5.
	/// </summary>
	[SerializeField] private float _sale;
	[SerializeField] private byte _frame;
	[SerializeField] private byte _iconTag;
	[SerializeField] private int _sellCountry;
	[SerializeField] private byte _purchaselimittype;
	[SerializeField] private byte _purchasecountperlimit;
	/// <summary>
	/// The three purchase-limit bytes sit at columns 24 to 26, right after sellCountry at 23.
	/// </summary>
	[SerializeField] private byte _purchaselimithide;
	[SerializeField] private string _name;
	[SerializeField] private string _desc;

	/// <summary>
	/// These are column positions in the CSV record. For example, iSale is 20, the same index
	/// ReadData reads sale from and GetValueAtIndex returns it for.
	/// </summary>
	public const byte iShopId = 0;
	public const byte iCategory = 1;
	public const byte iCount = 2;
	public const byte iCountBonus = 3;
	public const byte iPackageId = 4;
	public const byte iPackageGroupid = 5;
	public const byte iItemCategory = 6;
	public const byte iItemId = 7;
	public const byte iFirstBonus = 8;
	public const byte iEquiptable = 9;
	public const byte iEquiptable2 = 10;
	public const byte iCashPrice = 11;
	public const byte iCashPriceSale = 12;
	public const byte iGamecashPrice = 13;
	public const byte iFriendPrice = 14;
	public const byte iCoinPrice = 15;
	public const byte iTap = 16;
	public const byte iDisplay = 17;
	public const byte iDisplayNum = 18;
	public const byte iSell = 19;
	public const byte iSale = 20;
	public const byte iFrame = 21;
	public const byte iIconTag = 22;
	public const byte iSellCountry = 23;
	public const byte iPurchaselimittype = 24;
	public const byte iPurchasecountperlimit = 25;
	public const byte iPurchaselimithide = 26;
	public const byte iName = 27;
	public const byte iDesc = 28;

	public int shopId {
		get {
			return _shopId;
		}
		set {
			_shopId = value;
		}
	}
	public int category {
		get {
			return _category;
		}
		set {
			_category = value;
		}
	}
	public int count {
		get {
			return _count;
		}
		set {
			_count = value;
		}
	}
	public int countBonus {
		get {
			return _countBonus;
		}
		set {
			_countBonus = value;
		}
	}
	public int packageId {
		get {
			return _packageId;
		}
		set {
			_packageId = value;
		}
	}
	public int packageGroupid {
		get {
			return _packageGroupid;
		}
		set {
			_packageGroupid = value;
		}
	}
	public byte itemCategory {
		get {
			return _itemCategory;
		}
		set {
			_itemCategory = value;
		}
	}
	public int itemId {
		get {
			return _itemId;
		}
		set {
			_itemId = value;
		}
	}
	public int firstBonus {
		get {
			return _firstBonus;
		}
		set {
			_firstBonus = value;
		}
	}
	public int equiptable {
		get {
			return _equiptable;
		}
		set {
			_equiptable = value;
		}
	}
	public int equiptable2 {
		get {
			return _equiptable2;
		}
		set {
			_equiptable2 = value;
		}
	}
	public int cashPrice {
		get {
			return _cashPrice;
		}
		set {
			_cashPrice = value;
		}
	}
	public int cashPriceSale {
		get {
			return _cashPriceSale;
		}
		set {
			_cashPriceSale = value;
		}
	}
	public int gamecashPrice {
		get {
			return _gamecashPrice;
		}
		set {
			_gamecashPrice = value;
		}
	}
	public int friendPrice {
		get {
			return _friendPrice;
		}
		set {
			_friendPrice = value;
		}
	}
	public int coinPrice {
		get {
			return _coinPrice;
		}
		set {
			_coinPrice = value;
		}
	}
	public byte tap {
		get {
			return _tap;
		}
		set {
			_tap = value;
		}
	}
	public string display {
		get {
			return _display;
		}
		set {
			_display = value;
		}
	}
	public byte displayNum {
		get {
			return _displayNum;
		}
		set {
			_displayNum = value;
		}
	}
	public byte sell {
		get {
			return _sell;
		}
		set {
			_sell = value;
		}
	}
	public float sale {
		get {
			return _sale;
		}
		set {
			_sale = value;
		}
	}
	public byte frame {
		get {
			return _frame;
		}
		set {
			_frame = value;
		}
	}
	public byte iconTag {
		get {
			return _iconTag;
		}
		set {
			_iconTag = value;
		}
	}
	public int sellCountry {
		get {
			return _sellCountry;
		}
		set {
			_sellCountry = value;
		}
	}
	public byte purchaselimittype {
		get {
			return _purchaselimittype;
		}
		set {
			_purchaselimittype = value;
		}
	}
	public byte purchasecountperlimit {
		get {
			return _purchasecountperlimit;
		}
		set {
			_purchasecountperlimit = value;
		}
	}
	public byte purchaselimithide {
		get {
			return _purchaselimithide;
		}
		set {
			_purchaselimithide = value;
		}
	}
	public string name {
		get {
			return _name;
		}
		set {
			_name = value;
		}
	}
	public string desc {
		get {
			return _desc;
		}
		set {
			_desc = value;
		}
	}

	public void ReadData(CsvReader reader)
	{
		// A null reader or an empty record leaves the row unchanged. A caller reusing one instance
		// across records would then keep the previous record's values.
		if (reader == null || reader.IsRecordEmpty()) return;
		// shopId, packageId and itemId go through DataFunc.ConvertHexU32 on the raw field string
		// instead of GetField<int>. The remaining int columns use CsvHelper's own conversion.
		shopId = DataFunc.ConvertHexU32( reader.GetField(0) );
		category = reader.GetField<int>(1);
		count = reader.GetField<int>(2);
		countBonus = reader.GetField<int>(3);
		packageId = DataFunc.ConvertHexU32( reader.GetField(4) );
		packageGroupid = reader.GetField<int>(5);
		itemCategory = reader.GetField<byte>(6);
		itemId = DataFunc.ConvertHexU32( reader.GetField(7) );
		firstBonus = reader.GetField<int>(8);
		equiptable = reader.GetField<int>(9);
		equiptable2 = reader.GetField<int>(10);
		// Columns 11 to 15 are five separate price columns, each read as a plain int.
		cashPrice = reader.GetField<int>(11);
		cashPriceSale = reader.GetField<int>(12);
		gamecashPrice = reader.GetField<int>(13);
		friendPrice = reader.GetField<int>(14);
		coinPrice = reader.GetField<int>(15);
		// Columns 16 and 18 to 26 are bytes. A value below 0 or above 255 fails conversion and
		// stops ReadData with the earlier columns already set.
		tap = reader.GetField<byte>(16);
		display = reader.GetField<string>(17);
		displayNum = reader.GetField<byte>(18);
		sell = reader.GetField<byte>(19);
		sale = reader.GetField<float>(20);
		frame = reader.GetField<byte>(21);
		iconTag = reader.GetField<byte>(22);
		sellCountry = reader.GetField<int>(23);
		purchaselimittype = reader.GetField<byte>(24);
		purchasecountperlimit = reader.GetField<byte>(25);
		purchaselimithide = reader.GetField<byte>(26);
		// Name and description are the last two columns, so the record needs all 29 fields before
		// these reads succeed.
		name = reader.GetField<string>(27);
		desc = reader.GetField<string>(28);
	}

	public object GetValueAtIndex(int index)
	{
		switch (index) {
		// An index outside 0 to 28 gives null rather than throwing.
		default:
			return null;
		case 0:
			return shopId;
		case 1:
			return category;
		case 2:
			return count;
		case 3:
			return countBonus;
		case 4:
			return packageId;
		case 5:
			return packageGroupid;
		case 6:
			return itemCategory;
		case 7:
			return itemId;
		case 8:
			return firstBonus;
		case 9:
			return equiptable;
		case 10:
			return equiptable2;
		case 11:
			return cashPrice;
		case 12:
			return cashPriceSale;
		case 13:
			return gamecashPrice;
		case 14:
			return friendPrice;
		case 15:
			return coinPrice;
		case 16:
			return tap;
		case 17:
			return display;
		case 18:
			return displayNum;
		case 19:
			return sell;
		case 20:
			// sale is boxed as a float, so a comparison by text sees 1.0f as 1.
			return sale;
		case 21:
			return frame;
		case 22:
			return iconTag;
		case 23:
			return sellCountry;
		case 24:
			return purchaselimittype;
		case 25:
			return purchasecountperlimit;
		case 26:
			return purchaselimithide;
		case 27:
			return name;
		case 28:
			return desc;
		}
	}
	/// <summary>
	/// Copies all 29 columns into other in declaration order, and other must not be null.
	/// </summary>
	public void CopyTo(ShopData other)
	{
		other.shopId = shopId;
		other.category = category;
		other.count = count;
		other.countBonus = countBonus;
		other.packageId = packageId;
		other.packageGroupid = packageGroupid;
		other.itemCategory = itemCategory;
		other.itemId = itemId;
		other.firstBonus = firstBonus;
		other.equiptable = equiptable;
		other.equiptable2 = equiptable2;
		other.cashPrice = cashPrice;
		other.cashPriceSale = cashPriceSale;
		other.gamecashPrice = gamecashPrice;
		other.friendPrice = friendPrice;
		other.coinPrice = coinPrice;
		other.tap = tap;
		other.display = display;
		other.displayNum = displayNum;
		other.sell = sell;
		other.sale = sale;
		other.frame = frame;
		other.iconTag = iconTag;
		other.sellCountry = sellCountry;
		other.purchaselimittype = purchaselimittype;
		other.purchasecountperlimit = purchasecountperlimit;
		other.purchaselimithide = purchaselimithide;
		other.name = name;
		other.desc = desc;
	}
}

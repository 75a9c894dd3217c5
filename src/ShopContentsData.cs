/*
 * Holds one row of a shop-contents table read from CSV, with 19 columns. They cover ids, tab and
 * event codes, name and description text, purchase type and limits, a resource type, id and two
 * counts, two gacha values and display data. ReadData fills the row from a CsvReader by column
 * position, and GetValueAtIndex returns a column by the same position. The iXxx constants name
 * those positions, so the three must change together. CopyTo copies each column into another
 * instance.
 */
using System;
using UnityEngine;
using CsvHelper;

[System.Serializable]
public class ShopContentsData {
	[SerializeField] private int _shopId;
	/// <summary>
	/// Byte columns hold only 0 to 255, and a CSV value outside that range fails conversion in
	/// ReadData.
	/// </summary>
	[SerializeField] private byte _content;
	[SerializeField] private byte _tab;
	[SerializeField] private int _eventCode;
	[SerializeField] private string _name;
	[SerializeField] private string _desc;
	[SerializeField] private int _purchaseType;
	[SerializeField] private int _purchaseNum;
	[SerializeField] private byte _purchaselimittype;
	[SerializeField] private byte _purchasecountperlimit;
	[SerializeField] private byte _resourceType;
	[SerializeField] private int _resourceId;
	[SerializeField] private int _resourceCount;
	[SerializeField] private int _resourceCount2;
	[SerializeField] private int _gacha1;
	[SerializeField] private int _gacha2;
	[SerializeField] private byte _displayNum;
	[SerializeField] private string _display;
	[SerializeField] private byte _frame;

	/// <summary>
	/// These are column positions, and ReadData's field indexes and GetValueAtIndex's cases use the
	/// same numbers. For example, iResourceId is 11 in both.
	/// </summary>
	public const byte iShopId = 0;
	public const byte iContent = 1;
	public const byte iTab = 2;
	public const byte iEventCode = 3;
	public const byte iName = 4;
	public const byte iDesc = 5;
	public const byte iPurchaseType = 6;
	public const byte iPurchaseNum = 7;
	public const byte iPurchaselimittype = 8;
	public const byte iPurchasecountperlimit = 9;
	public const byte iResourceType = 10;
	public const byte iResourceId = 11;
	public const byte iResourceCount = 12;
	public const byte iResourceCount2 = 13;
	public const byte iGacha1 = 14;
	public const byte iGacha2 = 15;
	public const byte iDisplayNum = 16;
	public const byte iDisplay = 17;
	public const byte iFrame = 18;

	public int shopId {
		get {
			return _shopId;
		}
		set {
			_shopId = value;
		}
	}
	public byte content {
		get {
			return _content;
		}
		set {
			_content = value;
		}
	}
	public byte tab {
		get {
			return _tab;
		}
		set {
			_tab = value;
		}
	}
	public int eventCode {
		get {
			return _eventCode;
		}
		set {
			_eventCode = value;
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
	public int purchaseType {
		get {
			return _purchaseType;
		}
		set {
			_purchaseType = value;
		}
	}
	public int purchaseNum {
		get {
			return _purchaseNum;
		}
		set {
			_purchaseNum = value;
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
	public byte resourceType {
		get {
			return _resourceType;
		}
		set {
			_resourceType = value;
		}
	}
	public int resourceId {
		get {
			return _resourceId;
		}
		set {
			_resourceId = value;
		}
	}
	public int resourceCount {
		get {
			return _resourceCount;
		}
		set {
			_resourceCount = value;
		}
	}
	public int resourceCount2 {
		get {
			return _resourceCount2;
		}
		set {
			_resourceCount2 = value;
		}
	}
	public int gacha1 {
		get {
			return _gacha1;
		}
		set {
			_gacha1 = value;
		}
	}
	public int gacha2 {
		get {
			return _gacha2;
		}
		set {
			_gacha2 = value;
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
	public string display {
		get {
			return _display;
		}
		set {
			_display = value;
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

	public void ReadData(CsvReader reader)
	{
		// Returns without touching any field when the reader is null or the record is empty.
		if (reader == null || reader.IsRecordEmpty()) return;
		// shopId, purchaseType and resourceId are read from the raw field string through
		// DataFunc.ConvertHexU32, not through GetField<int> like the other int columns. A failure
		// in these three comes from that function rather than from CsvHelper.
		shopId = DataFunc.ConvertHexU32( reader.GetField(0) );
		content = reader.GetField<byte>(1);
		tab = reader.GetField<byte>(2);
		eventCode = reader.GetField<int>(3);
		// Text columns are stored as read, with no trimming or lookup.
		name = reader.GetField<string>(4);
		desc = reader.GetField<string>(5);
		purchaseType = DataFunc.ConvertHexU32( reader.GetField(6) );
		purchaseNum = reader.GetField<int>(7);
		purchaselimittype = reader.GetField<byte>(8);
		purchasecountperlimit = reader.GetField<byte>(9);
		resourceType = reader.GetField<byte>(10);
		resourceId = DataFunc.ConvertHexU32( reader.GetField(11) );
		resourceCount = reader.GetField<int>(12);
		resourceCount2 = reader.GetField<int>(13);
		gacha1 = reader.GetField<int>(14);
		gacha2 = reader.GetField<int>(15);
		displayNum = reader.GetField<byte>(16);
		display = reader.GetField<string>(17);
		// Column 18 is the last one read, so every record needs at least 19 fields for the row to
		// be filled.
		frame = reader.GetField<byte>(18);
	}

	public object GetValueAtIndex(int index)
	{
		switch (index) {
		// Indexes outside 0 to 18 return null. Columns come back boxed in their own types, so
		// content arrives as a byte while eventCode arrives as an int.
		default:
			return null;
		case 0:
			return shopId;
		case 1:
			return content;
		case 2:
			return tab;
		case 3:
			return eventCode;
		case 4:
			return name;
		case 5:
			return desc;
		case 6:
			return purchaseType;
		case 7:
			return purchaseNum;
		case 8:
			return purchaselimittype;
		case 9:
			return purchasecountperlimit;
		case 10:
			return resourceType;
		case 11:
			return resourceId;
		case 12:
			return resourceCount;
		case 13:
			return resourceCount2;
		case 14:
			return gacha1;
		case 15:
			return gacha2;
		case 16:
			return displayNum;
		case 17:
			return display;
		case 18:
			return frame;
		}
	}
	/// <summary>
	/// Overwrites all 19 columns of other, which must not be null.
	/// </summary>
	public void CopyTo(ShopContentsData other)
	{
		other.shopId = shopId;
		other.content = content;
		other.tab = tab;
		other.eventCode = eventCode;
		other.name = name;
		other.desc = desc;
		other.purchaseType = purchaseType;
		other.purchaseNum = purchaseNum;
		other.purchaselimittype = purchaselimittype;
		other.purchasecountperlimit = purchasecountperlimit;
		other.resourceType = resourceType;
		other.resourceId = resourceId;
		other.resourceCount = resourceCount;
		other.resourceCount2 = resourceCount2;
		other.gacha1 = gacha1;
		other.gacha2 = gacha2;
		other.displayNum = displayNum;
		other.display = display;
		other.frame = frame;
	}
}

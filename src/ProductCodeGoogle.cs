using System;

/// <summary>
/// One product of the Google Play store: its product id and the shop product it sells.
/// </summary>
[Serializable]
public class ProductCodeGoogle
{
	#region Members
	[UnityEngine.SerializeField]
	private string _productId;
	[UnityEngine.SerializeField]
	private int _shopId;
	#endregion // Members

	#region Properties

	public string productId
	{
		get
		{
			return _productId;
		}
		set
		{
			_productId = value;
		}
	}

	public int shopId
	{
		get
		{
			return _shopId;
		}
		set
		{
			_shopId = value;
		}
	}

	#endregion // Properties
}

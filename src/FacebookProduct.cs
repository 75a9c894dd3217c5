/*
 * Plain data holder for a product's tier, name and price.
 */
using UnityEngine;

public class FacebookProduct {
	public int tier;
	public string productName;
	public float price;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scroll view that shows a list through rows made from one prefab: Init makes the rows (one per entry,
/// or the given number, when that is more) under the view, one below the other, and UpdateItemCallback asks
/// the owner to fill each row with its entry (rows past the entries get an index past the count).
/// </summary>
public class UIScrollView2 : UIScrollView
{
	public delegate void UpdateItemDelegate(UIListItem item, int index);

	[SerializeField] private float itemHeight = 100f;

	private readonly List<UIListItem> items = new List<UIListItem>();
	private UpdateItemDelegate updateItem;

	/// <summary>Makes the rows for count entries from the prefab; rowCount asks for that many rows at least
	/// (-1: one per entry).</summary>
	public void Init(int count, UpdateItemDelegate callback, GameObject prefab, int rowCount)
	{
		foreach (UIListItem item in items)
			if (item.Target != null)
				Destroy(item.Target);
		items.Clear();

		updateItem = callback;
		int rows = Mathf.Max(count, rowCount);
		for (int i = 0; i < rows; i++)
		{
			GameObject row = Instantiate(prefab, transform);
			row.name = prefab.name + i;
			row.transform.localPosition = new Vector3(0f, -itemHeight * i, 0f);
			items.Add(new UIListItem(row, i));
		}
	}

	public void UpdateItemCallback()
	{
		if (updateItem == null)
			return;
		foreach (UIListItem item in items)
			updateItem(item, item.index);
	}
}

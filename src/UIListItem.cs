using UnityEngine;

/// <summary>
/// A row of a UIScrollView2: the row's object (Target) and the entry it shows.
/// </summary>
public class UIListItem
{
	public GameObject Target;
	public int index;

	public UIListItem(GameObject target, int index)
	{
		Target = target;
		this.index = index;
	}
}

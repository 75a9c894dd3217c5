using UnityEngine;

/// <summary>
/// The rows of the equipment screens' lists: tappable objects with a label, kept under their list and
/// used again each time the list is shown (the rows past those shown are hidden). A row's listener
/// carries what the row stands for (UIEventListener.parameter).
/// </summary>
public static class EquipmentListRows
{
	/// <summary>The index-th row of the list, made when the list has fewer, shown with its name and text.</summary>
	public static GameObject Show(Transform list, int index, string name, string text, object parameter, UIEventListener.VoidDelegate onClick)
	{
		GameObject row;
		if (index < list.childCount)
		{
			row = list.GetChild(index).gameObject;
		}
		else
		{
			row = new GameObject(name);
			row.transform.SetParent(list, false);
			row.AddComponent<UILabel>();
		}

		row.name = name;
		row.SetActive(true);
		row.GetComponent<UILabel>().text = text;

		UIEventListener listener = UIEventListener.Get(row);
		listener.parameter = parameter;
		listener.onClick = onClick;
		return row;
	}

	public static void HideFrom(Transform list, int index)
	{
		for (int i = index; i < list.childCount; ++i)
			list.GetChild(i).gameObject.SetActive(false);
	}

	public static T ParameterOf<T>(GameObject row) where T : class
	{
		return UIEventListener.Get(row).parameter as T;
	}

	public static string GetEquipmentText(InventoryEquipmentData equip)
	{
		if (equip == null || equip.data == null)
			return "-";
		return string.Format("{0} +{1}", equip.data.equipName, equip.enchantCount);
	}
}

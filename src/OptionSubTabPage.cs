/*
 * Serves as the base window for option tabs; tabPageType is OptionTabPageType.Max unless
 * overridden.
 */
using UnityEngine;

public class OptionSubTabPage : WindowGUI
{
	public virtual OptionTabPageType tabPageType
	{
		get{ return OptionTabPageType.Max; }
	}
}

using System;

/// <summary>
/// One row of the equipment table.
/// </summary>
[Serializable]
public class EquipTable
{
	#region Members
	[UnityEngine.SerializeField]
	private string _equipName;
	[UnityEngine.SerializeField]
	private int _equipKind;
	[UnityEngine.SerializeField]
	private int _equipGrade;
	[UnityEngine.SerializeField]
	private int _equipType;
	[UnityEngine.SerializeField]
	private int _quality;
	[UnityEngine.SerializeField]
	private int _secretegrade;
	#endregion // Members

	#region Properties
	public string equipName { get { return _equipName; } set { _equipName = value; } }
	public int equipKind { get { return _equipKind; } set { _equipKind = value; } }
	public int equipGrade { get { return _equipGrade; } set { _equipGrade = value; } }
	public int equipType { get { return _equipType; } set { _equipType = value; } }
	public int quality { get { return _quality; } set { _quality = value; } }
	public int secretegrade { get { return _secretegrade; } set { _secretegrade = value; } }
	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return equipName;
			case 1: return equipKind;
			case 2: return equipGrade;
			case 3: return equipType;
			case 4: return quality;
			case 5: return secretegrade;
		}
		return null;
	}
}

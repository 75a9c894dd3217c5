using System;

/// <summary>
/// One row of the tutorial table, looked up only through its field numbers.
/// </summary>
[Serializable]
public class TutorialData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _tutorialNumber;
	#endregion // Members

	#region Properties

	public int tutorialNumber
	{
		get
		{
			return _tutorialNumber;
		}
		set
		{
			_tutorialNumber = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return tutorialNumber;
		}
		return null;
	}
}

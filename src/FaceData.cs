/*
 * Holds one face table row in serialized fields: a base illustration name and four emotion icons,
 * each a name with x and y floats. GetValueAtIndex reads these by column number in that same
 * order, so a new field must also get its case there.
 */
using System;

/// <summary>
/// One row of the face table: a base illustration and up to four emotion icons with their positions.
/// </summary>
[Serializable]
public class FaceData
{
	#region Members
	[UnityEngine.SerializeField]
	private string _faceillust;
	[UnityEngine.SerializeField]
	private string _emo1;
	[UnityEngine.SerializeField]
	private float _emo1x;
	[UnityEngine.SerializeField]
	private float _emo1y;
	[UnityEngine.SerializeField]
	private string _emo2;
	[UnityEngine.SerializeField]
	private float _emo2x;
	[UnityEngine.SerializeField]
	private float _emo2y;
	[UnityEngine.SerializeField]
	private string _emo3;
	[UnityEngine.SerializeField]
	private float _emo3x;
	[UnityEngine.SerializeField]
	private float _emo3y;
	[UnityEngine.SerializeField]
	private string _emo4;
	[UnityEngine.SerializeField]
	private float _emo4x;
	[UnityEngine.SerializeField]
	private float _emo4y;
	#endregion // Members

	#region Properties

	/// <summary>
	/// Each property reads and writes its serialized field, so a row can be filled or changed in
	/// code as well as by the serializer.
	/// </summary>
	public string faceillust
	{
		get
		{
			return _faceillust;
		}
		set
		{
			_faceillust = value;
		}
	}

	public string emo1
	{
		get
		{
			return _emo1;
		}
		set
		{
			_emo1 = value;
		}
	}

	public float emo1x
	{
		get
		{
			return _emo1x;
		}
		set
		{
			_emo1x = value;
		}
	}

	public float emo1y
	{
		get
		{
			return _emo1y;
		}
		set
		{
			_emo1y = value;
		}
	}

	public string emo2
	{
		get
		{
			return _emo2;
		}
		set
		{
			_emo2 = value;
		}
	}

	public float emo2x
	{
		get
		{
			return _emo2x;
		}
		set
		{
			_emo2x = value;
		}
	}

	public float emo2y
	{
		get
		{
			return _emo2y;
		}
		set
		{
			_emo2y = value;
		}
	}

	public string emo3
	{
		get
		{
			return _emo3;
		}
		set
		{
			_emo3 = value;
		}
	}

	public float emo3x
	{
		get
		{
			return _emo3x;
		}
		set
		{
			_emo3x = value;
		}
	}

	public float emo3y
	{
		get
		{
			return _emo3y;
		}
		set
		{
			_emo3y = value;
		}
	}

	public string emo4
	{
		get
		{
			return _emo4;
		}
		set
		{
			_emo4 = value;
		}
	}

	public float emo4x
	{
		get
		{
			return _emo4x;
		}
		set
		{
			_emo4x = value;
		}
	}

	public float emo4y
	{
		get
		{
			return _emo4y;
		}
		set
		{
			_emo4y = value;
		}
	}

	#endregion // Properties

	/// <summary>
	/// Returns a column by position: the illustration at 0, then name, x and y for each icon. For
	/// example, index 5 is emo2x, because icon n's name sits at 1 + 3 × (n − 1), which is 4 for
	/// emo2, and its x comes one after. The floats come back boxed as object.
	/// </summary>
	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return faceillust;
			case 1: return emo1;
			case 2: return emo1x;
			case 3: return emo1y;
			case 4: return emo2;
			case 5: return emo2x;
			case 6: return emo2y;
			case 7: return emo3;
			case 8: return emo3x;
			case 9: return emo3y;
			case 10: return emo4;
			case 11: return emo4x;
			case 12: return emo4y;
		}
		// An index outside 0 to 12, negative ones included, returns null instead of throwing.
		return null;
	}
}

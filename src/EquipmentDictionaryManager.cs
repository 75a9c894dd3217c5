using System.Collections.Generic;

/// <summary>
/// The equipment dictionary: each equipment the lord has ever obtained, by its table id, with the
/// server's entry id. Kept on the device (SaveEquipmentDictionary) and read back on first use, so
/// the dictionary shows before the server's list arrives.
/// </summary>
public class EquipmentDictionaryManager
{
	private static EquipmentDictionaryManager _instance;

	public static EquipmentDictionaryManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new EquipmentDictionaryManager();
				_instance.LoadEquipmentDictionary();
			}
			return _instance;
		}
	}

	private Dictionary<int, long> _books = new Dictionary<int, long>();

	private static string saveKey
	{
		get { return UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOUserData, "equipmentdictionary"); }
	}

	/// <summary>
	/// Records an equipment (hex table id) as obtained; an entry already there takes the new id.
	/// </summary>
	public void AddEquipmentDataID(string equipCode, long bookIdx)
	{
		if (string.IsNullOrEmpty(equipCode))
			return;

		_books[DataFunc.ConvertHexU32(equipCode)] = bookIdx;
	}

	public void ClearDictionary()
	{
		_books.Clear();
	}

	public void SaveEquipmentDictionary()
	{
		ES2.Save(_books, saveKey);
	}

	private void LoadEquipmentDictionary()
	{
		if (ES2.Exists(saveKey))
			_books = ES2.Load<Dictionary<int, long>>(saveKey);
	}
}

using System.Collections.Generic;

/// <summary>
/// A list the server sends only when the device's copy is out of date, kept on the device with its
/// version under one save key (the short-term attendance popups and rewards).
/// </summary>
public class ShortAttendSaveFile<T>
{
	[System.Serializable]
	public class SaveFile
	{
		public int version;
		public List<T> rows = new List<T>();
	}

	private readonly string _saveKey;
	private SaveFile _file = null;

	public ShortAttendSaveFile(string fileName)
	{
		_saveKey = UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOUserData, fileName);
	}

	public List<T> rows
	{
		get
		{
			if (_file == null)
				Load();
			return _file.rows;
		}
	}

	/// <summary>
	/// Takes the server's rows; false when there are none, which keeps the rows held.
	/// </summary>
	public bool Set(List<T> list)
	{
		if (list == null || list.Count == 0)
			return false;

		if (_file == null)
			Load();
		_file.rows = new List<T>(list);
		return true;
	}

	public void Save(int version)
	{
		if (_file == null)
			Load();
		_file.version = version;
		ES2.Save(UtilFunc.JsonSerialize(_file), _saveKey);
	}

	private void Load()
	{
		_file = new SaveFile();
		if (!ES2.Exists(_saveKey))
			return;

		SaveFile saved = UtilFunc.JsonDeserialize<SaveFile>(ES2.Load<string>(_saveKey));
		if (saved != null && saved.rows != null)
			_file = saved;
	}
}

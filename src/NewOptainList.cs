using System.Collections.Generic;

/// <summary>
/// The instance ids of things newly obtained that the screens have not shown yet, kept on the
/// device under one save key.
/// </summary>
public class NewOptainList
{
	private readonly string _saveKey;
	private List<long> _ids = null;

	public NewOptainList(string fileName)
	{
		_saveKey = UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOUserData, fileName);
	}

	private List<long> ids
	{
		get
		{
			if (_ids == null)
				_ids = ES2.Exists(_saveKey) ? ES2.Load<List<long>>(_saveKey) : new List<long>();
			return _ids;
		}
	}

	public void Add(long instanceId)
	{
		if (ids.Contains(instanceId))
			return;

		ids.Add(instanceId);
		ES2.Save(ids, _saveKey);
	}

	public List<long> TakeAll()
	{
		List<long> taken = new List<long>(ids);
		ids.Clear();
		ES2.Save(ids, _saveKey);
		return taken;
	}
}

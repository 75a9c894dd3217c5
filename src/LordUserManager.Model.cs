using UnityEngine;

/// <summary>
/// The lord's figure in the camp: built from the prefab of the costume the lord wears, or the plain
/// lord's prefab, under Resources/Character/. Built again whenever the costume changes.
/// </summary>
public partial class LordUserManager
{
	public const string LordModelFolder = "Character/";
	public const string DefaultLordModelPrefab = "Lord";

	private GameObject _lordModel = null;

	public void CreateLordModel(bool isShow)
	{
		if (_lordModel != null)
		{
			Destroy(_lordModel);
			_lordModel = null;
		}

		CostumeData costume = lordData.costumeData;
		string prefabName = (costume != null && !string.IsNullOrEmpty(costume.costumePrefeb)) ? costume.costumePrefeb : DefaultLordModelPrefab;

		GameObject prefab = Resources.Load<GameObject>(LordModelFolder + prefabName);
		_lordModel = prefab != null ? Instantiate(prefab) as GameObject : new GameObject(prefabName);
		_lordModel.name = prefabName;
		_lordModel.transform.parent = transform;
		_lordModel.SetActive(isShow);
	}
}

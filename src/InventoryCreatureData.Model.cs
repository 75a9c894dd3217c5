/// <summary>
/// The creature's figure in the camp, which the interface builds from what it wears.
/// </summary>
public partial class InventoryCreatureData
{
	public void UpdateModel()
	{
		RebuildModel();
	}

	partial void RebuildModel()
	{
		GUIManager.instance.RemoveMemberModel(_instanceId);
		GUIManager.instance.CreateCreatureModel(this);
	}
}

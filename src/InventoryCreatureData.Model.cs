/// <summary>
/// The creature's figure in the camp, which the interface builds from what it wears.
/// </summary>
public partial class InventoryCreatureData
{
	/// <summary>
	/// Builds the creature's figure again after what it wears changed.
	/// </summary>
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

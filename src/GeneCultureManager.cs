/// <summary>
/// The laboratory's gene culture: ready again after a time, used a number of times a day. A culture
/// gives genes of a creature, or the creature itself, which joins the inventory; the last culture's
/// gain is kept for the result.
/// </summary>
public class GeneCultureManager : LaboratoryToolManager
{
	private static GeneCultureManager _instance;

	public static GeneCultureManager instance
	{
		get { return _instance ?? (_instance = new GeneCultureManager()); }
	}

	public GeneCultureType type = GeneCultureType.Gene;
	public int lastGeneID = -1;
	public int lastGeneCount = 0;
	public InventoryCreatureData lastCreature = null;

	public void InitDataFromServer(GeneCultureType type, int leftTime, int useCount, int cashCount)
	{
		this.type = type;
		this.useCount = useCount;
		this.cashCount = cashCount;
		SetLeftTime(leftTime);
	}

	public void ResultOfGeneCulture(GeneCultureType type, Laboratory_tool_info labInfo, CreatureInfo rewardCreature, GeneInfo rewardGenes, int gainedGeneCount)
	{
		SetTool(type, labInfo);
		lastGeneID = rewardGenes != null && !string.IsNullOrEmpty(rewardGenes.gene_code) ? DataFunc.ConvertHexU32(rewardGenes.gene_code) : -1;
		lastGeneCount = rewardGenes != null ? gainedGeneCount : 0;
		lastCreature = AddRewardCreature(rewardCreature);
	}

	/// <summary>
	/// The culture's wait bought: the tool after it, and the item, genes and creature the reply
	/// carries (the lord's own state the handler applies).
	/// </summary>
	public void ResultOfGeneCultureCharge(GeneCultureType type, LordInfo lordInfo, Laboratory_tool_info labInfo, ItemInfo item, GeneInfo rewardGenes, CreatureInfo rewardCreature)
	{
		SetTool(type, labInfo);
		if (item != null)
			InventoryItemManager.instance.UpdateItem(item);

		lastGeneID = -1;
		lastGeneCount = 0;
		if (rewardGenes != null && !string.IsNullOrEmpty(rewardGenes.gene_code))
		{
			// The reply carries the new total: the gain is what it adds to the genes held.
			GeneData held = GeneDataManager.instance.GetGeneData(DataFunc.ConvertHexU32(rewardGenes.gene_code));
			int before = held != null ? held.haveCount : 0;
			GeneData gene = GeneDataManager.instance.UpdateGene(rewardGenes);
			lastGeneID = gene.geneID;
			lastGeneCount = System.Math.Max(gene.haveCount - before, 0);
		}
		lastCreature = AddRewardCreature(rewardCreature);
	}

	private void SetTool(GeneCultureType type, Laboratory_tool_info labInfo)
	{
		this.type = type;
		if (labInfo == null)
			return;

		SetState(labInfo.level, labInfo.exp, labInfo.cash_count);
		useCount = labInfo.use_count;
		SetLeftTime(labInfo.left_time);
	}

	private static InventoryCreatureData AddRewardCreature(CreatureInfo rewardCreature)
	{
		if (rewardCreature == null || string.IsNullOrEmpty(rewardCreature.crs_code))
			return null;

		InventoryCreatureData creature = InventoryCreatureManager.instance.GetItem(rewardCreature.crs_idx);
		if (creature != null)
			return creature;

		creature = new InventoryCreatureData(rewardCreature);
		InventoryCreatureManager.instance.AddItem(creature);
		EventGenerator.instance.UpdateInventoryCreature(CreatureInventoryEventType.OptainHeroFromGene, creature.instanceId);
		return creature;
	}
}

/// <summary>
/// The lord's genes of one creature (geneID, the creature's id): how many he has and how many the
/// creature takes to be made (the creature gene table's needGene; -1 when the table has no row).
/// </summary>
public class GeneData
{
	private readonly int _geneID;
	private int _haveCount;

	public GeneData(int geneID, int haveCount)
	{
		_geneID = geneID;
		_haveCount = haveCount;
	}

	public int geneID { get { return _geneID; } }

	public int haveCount
	{
		get { return _haveCount; }
		set { _haveCount = value; }
	}

	public int needCount
	{
		get
		{
			CreatureGene gene = CreatureGeneManager.instance != null ? CreatureGeneManager.GetData(_geneID) : null;
			return gene != null ? gene.needGene : -1;
		}
	}
}

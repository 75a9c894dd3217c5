using System.Collections.Generic;

/// <summary>
/// The lord's genes, by creature: Create sets up every gene of the creature gene table with none
/// held (at login), UpdateGene sets a gene's count to the server's.
/// </summary>
public class GeneDataManager
{
	private static GeneDataManager _instance;

	public static GeneDataManager instance
	{
		get { return _instance ?? (_instance = new GeneDataManager()); }
	}

	private readonly Dictionary<int, GeneData> _genes = new Dictionary<int, GeneData>();

	public void Create()
	{
		_genes.Clear();
		if (CreatureGeneManager.instance == null)
			return;

		foreach (CreatureGene row in CreatureGeneManager.instance.data)
		{
			if (row != null && !_genes.ContainsKey(row.geneId))
				_genes.Add(row.geneId, new GeneData(row.geneId, 0));
		}
	}

	public GeneData UpdateGene(GeneInfo info, string source = null, string action = null, string target = null)
	{
		if (info == null || string.IsNullOrEmpty(info.gene_code))
			return null;

		int geneID = DataFunc.ConvertHexU32(info.gene_code);
		GeneData gene;
		if (_genes.TryGetValue(geneID, out gene))
		{
			gene.haveCount = info.gene_count;
		}
		else
		{
			gene = new GeneData(geneID, info.gene_count);
			_genes.Add(geneID, gene);
		}

		return gene;
	}

	/// <summary>
	/// The genes of a creature: the gene of that id, else the gene of another grade of the same
	/// creature; null for a gene neither the table nor the server named.
	/// </summary>
	public GeneData GetGeneData(int geneID)
	{
		GeneData gene;
		if (_genes.TryGetValue(geneID, out gene))
			return gene;

		foreach (GeneData other in _genes.Values)
		{
			if (GameRule.IsSameCreature(other.geneID, geneID))
				return other;
		}

		return null;
	}
}

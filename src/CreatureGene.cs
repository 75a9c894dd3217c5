/*
 * Holds one two-column row of a gene table read from CSV. ReadData fills it by column position,
 * GetValueAtIndex reads it back by the same position for CreatureGeneManager's lookups, and CopyTo
 * duplicates it.
 */
using System;
using CsvHelper;

[Serializable]
public class CreatureGene
{
    public const byte iGeneId                   = 0;
    public const byte iNeedGene                 = 1;

    [UnityEngine.SerializeField] private int _geneId;
    [UnityEngine.SerializeField] private int _needGene;


    public int geneId
    {
        get
        {
            return _geneId;
        }
        set
        {
            _geneId = value;
        }
    }

    public int needGene
    {
        get
        {
            return _needGene;
        }
        set
        {
            _needGene = value;
        }
    }

    public void ReadData(CsvReader reader)
    {
        if (reader == null || reader.IsRecordEmpty()) return;
        // geneId goes through DataFunc.ConvertHexU32 on the raw text, while needGene is parsed as
        // a plain int.
        geneId = DataFunc.ConvertHexU32(reader.GetField(iGeneId));
        needGene = reader.GetField<int>(iNeedGene);
    }

    public object GetValueAtIndex(int index)
    {
        switch (index)
        {
            case iGeneId: return geneId;
            case iNeedGene: return needGene;
        }
        // Any index other than 0 or 1 returns null.
        return null;
    }

    public void CopyTo(CreatureGene other)
    {
        other.geneId = geneId;
        other.needGene = needGene;
    }
}

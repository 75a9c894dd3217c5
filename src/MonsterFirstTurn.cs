/// <summary>
/// Holds one integer read from column 0 of a CSV record, and returns it by column index or copies
/// it into another instance.
/// </summary>
[System.Serializable]
public class MonsterFirstTurn
{

    /// <summary>
    /// id[4,12] [int]
    /// </summary>
    public const byte iDgId = 0;

    [UnityEngine.SerializeField]
    private int _dgId;

    /// <summary>
    /// id[4,12]
    /// </summary>
    public int dgId
    {
        set { _dgId = value; }
        get { return _dgId; }
    }


    public void ReadData(CsvHelper.CsvReader reader)
    {
        // A null reader or an empty record leaves dgId unchanged.
        if (reader == null || reader.IsRecordEmpty())
        {
            return;
        }
        
        dgId = DataFunc.ConvertHexU32(reader.GetField(iDgId));
        
    }

    public object GetValueAtIndex(int index)
    {
        switch (index)
        {
            case 0:
                return dgId;
            // Only index 0 maps to a field, so any other index returns null.
            default:
                return null;
        }
    }

    public void CopyTo(MonsterFirstTurn other)
    {
        other.dgId = this.dgId;
    }
}

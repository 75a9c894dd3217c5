/*
 * Holds one four-column row read from CSV. It has column constants, plain properties over
 * serialized fields, ReadData to fill from a record, GetValueAtIndex to read back by column, and
 * CopyTo to duplicate.
 */
using System;
using CsvHelper;

[Serializable]
public class CostumeLordPremiumData
{
    /// <summary>
    /// Column positions 0 to 3; ReadData and GetValueAtIndex both depend on these numbers matching
    /// the table.
    /// </summary>
    public const byte iCostumeNumber            = 0;
    public const byte iCostumeType              = 1;
    public const byte iBackground               = 2;
    public const byte iBackground2              = 3;

    [UnityEngine.SerializeField] private int _costumeNumber;
    [UnityEngine.SerializeField] private byte _costumeType;
    [UnityEngine.SerializeField] private string _background;
    [UnityEngine.SerializeField] private string _background2;


    public int costumeNumber
    {
        get
        {
            return _costumeNumber;
        }
        set
        {
            _costumeNumber = value;
        }
    }

    public byte costumeType
    {
        get
        {
            return _costumeType;
        }
        set
        {
            _costumeType = value;
        }
    }

    public string background
    {
        get
        {
            return _background;
        }
        set
        {
            _background = value;
        }
    }

    public string background2
    {
        get
        {
            return _background2;
        }
        set
        {
            _background2 = value;
        }
    }

    /// <summary>
    /// Leaves all four fields unchanged when the reader is null or the record is empty. Otherwise
    /// it reads columns 0 to 3 in order, the last two as plain strings.
    /// </summary>
    public void ReadData(CsvReader reader)
    {
        if (reader == null || reader.IsRecordEmpty()) return;
        costumeNumber = reader.GetField<int>(iCostumeNumber);
        costumeType = reader.GetField<byte>(iCostumeType);
        background = reader.GetField<string>(iBackground);
        background2 = reader.GetField<string>(iBackground2);
    }

    public object GetValueAtIndex(int index)
    {
        switch (index)
        {
            case iCostumeNumber: return costumeNumber;
            case iCostumeType: return costumeType;
            case iBackground: return background;
            case iBackground2: return background2;
        }
        // Indexes outside 0 to 3 return null.
        return null;
    }

    /// <summary>
    /// Overwrites all four properties of other, which must not be null.
    /// </summary>
    public void CopyTo(CostumeLordPremiumData other)
    {
        other.costumeNumber = costumeNumber;
        other.costumeType = costumeType;
        other.background = background;
        other.background2 = background2;
    }
}

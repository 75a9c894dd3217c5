/*
 * Holds one three-column row from CSV: a creature id read through DataFunc.ConvertHexU32 and two
 * byte columns. ReadData, GetValueAtIndex and CopyTo all rely on the same column constants, and
 * CreatureHideTableManager searches rows through GetValueAtIndex.
 */
using System;
using CsvHelper;

[Serializable]
public class CreatureHideTable
{
    public const byte iCreatureId               = 0;
    public const byte iHerolist                 = 1;
    public const byte iLoading                  = 2;

    [UnityEngine.SerializeField] private int _creatureId;
    [UnityEngine.SerializeField] private byte _herolist;
    [UnityEngine.SerializeField] private byte _loading;


    public int creatureId
    {
        get
        {
            return _creatureId;
        }
        set
        {
            _creatureId = value;
        }
    }

    public byte herolist
    {
        get
        {
            return _herolist;
        }
        set
        {
            _herolist = value;
        }
    }

    public byte loading
    {
        get
        {
            return _loading;
        }
        set
        {
            _loading = value;
        }
    }

    public void ReadData(CsvReader reader)
    {
        // A null reader or an empty record returns with every field unchanged.
        if (reader == null || reader.IsRecordEmpty()) return;
        creatureId = DataFunc.ConvertHexU32(reader.GetField(iCreatureId));
        // herolist and loading are bytes, so their cells must hold whole numbers from 0 to 255.
        herolist = reader.GetField<byte>(iHerolist);
        loading = reader.GetField<byte>(iLoading);
    }

    public object GetValueAtIndex(int index)
    {
        switch (index)
        {
            case iCreatureId: return creatureId;
            case iHerolist: return herolist;
            case iLoading: return loading;
        }
        // Indexes other than 0 to 2 return null.
        return null;
    }

    public void CopyTo(CreatureHideTable other)
    {
        other.creatureId = creatureId;
        other.herolist = herolist;
        other.loading = loading;
    }
}

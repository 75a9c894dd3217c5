/*
 * Holds one row of a costume table read from CSV. ReadData pulls each cell by a fixed zero-based
 * column position, GetValueAtIndex hands the same values back by that same position, and CopyTo
 * copies them field by field into another instance. The byte constants are the single map between
 * column positions and fields, and both ReadData and GetValueAtIndex go through them. Values live
 * in private fields marked SerializeField, so Unity can serialize them while code reaches them
 * only through public properties, each a plain get/set with no checks.
 */
using System;
using CsvHelper;

[Serializable]
public class CostumeData
{
    /// <summary>
    /// Zero-based CSV column positions. The column order of the source table must match these
    /// numbers, and each number must stay unique because GetValueAtIndex switches on them and C#
    /// rejects duplicate case labels.
    /// </summary>
    public const byte iCostumeNumber            = 0;
    public const byte iCostumeType              = 1;
    public const byte iCostumeName              = 2;
    public const byte iCreatureId               = 3;
    public const byte iCostumePrefeb            = 4;
    public const byte iCostumeIcon              = 5;
    public const byte iPremium                  = 6;
    public const byte iCostumeHp                = 7;
    public const byte iCostumeMp                = 8;
    public const byte iCostumeMpRegen           = 9;
    public const byte iCostumeAttack            = 10;
    public const byte iCostumeMovePoint         = 11;
    public const byte iCostumeDr                = 12;
    public const byte iCostumeCr                = 13;
    public const byte iCostumeDgr               = 14;
    public const byte iCostumeHr                = 15;
    public const byte iCostumeCar               = 16;
    public const byte iCostumeCadr              = 17;
    public const byte iCostumeMastery           = 18;

    /// <summary>
    /// Backing storage for the properties below. The field types decide how ReadData converts each
    /// cell; for example, byte fields accept only whole numbers from 0 to 255.
    /// </summary>
    [UnityEngine.SerializeField] private int _costumeNumber;
    [UnityEngine.SerializeField] private byte _costumeType;
    [UnityEngine.SerializeField] private string _costumeName;
    [UnityEngine.SerializeField] private int _creatureId;
    [UnityEngine.SerializeField] private string _costumePrefeb;
    [UnityEngine.SerializeField] private string _costumeIcon;
    [UnityEngine.SerializeField] private byte _premium;
    [UnityEngine.SerializeField] private int _costumeHp;
    [UnityEngine.SerializeField] private int _costumeMp;
    [UnityEngine.SerializeField] private float _costumeMpRegen;
    [UnityEngine.SerializeField] private int _costumeAttack;
    [UnityEngine.SerializeField] private byte _costumeMovePoint;
    [UnityEngine.SerializeField] private float _costumeDr;
    [UnityEngine.SerializeField] private float _costumeCr;
    [UnityEngine.SerializeField] private float _costumeDgr;
    [UnityEngine.SerializeField] private float _costumeHr;
    [UnityEngine.SerializeField] private float _costumeCar;
    [UnityEngine.SerializeField] private float _costumeCadr;
    [UnityEngine.SerializeField] private float _costumeMastery;


    /// <summary>
    /// Each property only forwards to its field, and nothing validates or reacts to a change. Any
    /// value can be set directly, without the conversions done in ReadData.
    /// </summary>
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

    public string costumeName
    {
        get
        {
            return _costumeName;
        }
        set
        {
            _costumeName = value;
        }
    }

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

    public string costumePrefeb
    {
        get
        {
            return _costumePrefeb;
        }
        set
        {
            _costumePrefeb = value;
        }
    }

    public string costumeIcon
    {
        get
        {
            return _costumeIcon;
        }
        set
        {
            _costumeIcon = value;
        }
    }

    public byte premium
    {
        get
        {
            return _premium;
        }
        set
        {
            _premium = value;
        }
    }

    public int costumeHp
    {
        get
        {
            return _costumeHp;
        }
        set
        {
            _costumeHp = value;
        }
    }

    public int costumeMp
    {
        get
        {
            return _costumeMp;
        }
        set
        {
            _costumeMp = value;
        }
    }

    public float costumeMpRegen
    {
        get
        {
            return _costumeMpRegen;
        }
        set
        {
            _costumeMpRegen = value;
        }
    }

    public int costumeAttack
    {
        get
        {
            return _costumeAttack;
        }
        set
        {
            _costumeAttack = value;
        }
    }

    public byte costumeMovePoint
    {
        get
        {
            return _costumeMovePoint;
        }
        set
        {
            _costumeMovePoint = value;
        }
    }

    public float costumeDr
    {
        get
        {
            return _costumeDr;
        }
        set
        {
            _costumeDr = value;
        }
    }

    public float costumeCr
    {
        get
        {
            return _costumeCr;
        }
        set
        {
            _costumeCr = value;
        }
    }

    public float costumeDgr
    {
        get
        {
            return _costumeDgr;
        }
        set
        {
            _costumeDgr = value;
        }
    }

    public float costumeHr
    {
        get
        {
            return _costumeHr;
        }
        set
        {
            _costumeHr = value;
        }
    }

    public float costumeCar
    {
        get
        {
            return _costumeCar;
        }
        set
        {
            _costumeCar = value;
        }
    }

    public float costumeCadr
    {
        get
        {
            return _costumeCadr;
        }
        set
        {
            _costumeCadr = value;
        }
    }

    public float costumeMastery
    {
        get
        {
            return _costumeMastery;
        }
        set
        {
            _costumeMastery = value;
        }
    }

    /// <summary>
    /// Fills this instance from the reader's current record. It never advances the reader, so the
    /// caller must already be positioned on the record to read.
    /// </summary>
    public void ReadData(CsvReader reader)
    {
        // A null reader or an empty record returns without touching any field, so the object keeps
        // its earlier or default values instead of being cleared.
        if (reader == null || reader.IsRecordEmpty()) return;
        // Fields are assigned in column order. If a cell fails to convert and GetField throws, the
        // properties assigned before it already hold the new row's values while the rest keep the
        // old ones.
        costumeNumber = reader.GetField<int>(iCostumeNumber);
        costumeType = reader.GetField<byte>(iCostumeType);
        costumeName = reader.GetField<string>(iCostumeName);
        // Unlike the other int columns, the creature id cell is read as raw text and handed to
        // DataFunc.ConvertHexU32 instead of GetField<int>.
        creatureId = DataFunc.ConvertHexU32(reader.GetField(iCreatureId));
        costumePrefeb = reader.GetField<string>(iCostumePrefeb);
        costumeIcon = reader.GetField<string>(iCostumeIcon);
        premium = reader.GetField<byte>(iPremium);
        costumeHp = reader.GetField<int>(iCostumeHp);
        costumeMp = reader.GetField<int>(iCostumeMp);
        costumeMpRegen = reader.GetField<float>(iCostumeMpRegen);
        costumeAttack = reader.GetField<int>(iCostumeAttack);
        // Read as a byte, so this column must hold a whole number from 0 to 255 or the conversion
        // cannot succeed.
        costumeMovePoint = reader.GetField<byte>(iCostumeMovePoint);
        costumeDr = reader.GetField<float>(iCostumeDr);
        costumeCr = reader.GetField<float>(iCostumeCr);
        costumeDgr = reader.GetField<float>(iCostumeDgr);
        costumeHr = reader.GetField<float>(iCostumeHr);
        costumeCar = reader.GetField<float>(iCostumeCar);
        costumeCadr = reader.GetField<float>(iCostumeCadr);
        costumeMastery = reader.GetField<float>(iCostumeMastery);
    }

    /// <summary>
    /// Returns the value of the field whose column position is index, boxed as object. For example,
    /// index 7 (iCostumeHp) yields the int from costumeHp, and index 2 yields the name string.
    /// </summary>
    public object GetValueAtIndex(int index)
    {
        // The case labels are the same constants ReadData uses, so a value read from column n is
        // the one returned for index n.
        switch (index)
        {
            case iCostumeNumber: return costumeNumber;
            case iCostumeType: return costumeType;
            case iCostumeName: return costumeName;
            case iCreatureId: return creatureId;
            case iCostumePrefeb: return costumePrefeb;
            case iCostumeIcon: return costumeIcon;
            case iPremium: return premium;
            case iCostumeHp: return costumeHp;
            case iCostumeMp: return costumeMp;
            case iCostumeMpRegen: return costumeMpRegen;
            case iCostumeAttack: return costumeAttack;
            case iCostumeMovePoint: return costumeMovePoint;
            case iCostumeDr: return costumeDr;
            case iCostumeCr: return costumeCr;
            case iCostumeDgr: return costumeDgr;
            case iCostumeHr: return costumeHr;
            case iCostumeCar: return costumeCar;
            case iCostumeCadr: return costumeCadr;
            case iCostumeMastery: return costumeMastery;
        }
        // Any index without a matching constant, such as 19 or a negative number, ends here and
        // yields null.
        return null;
    }

    /// <summary>
    /// Copies every field's value into other, overwriting all of them; other must not be null
    /// because it is dereferenced on the first assignment. Strings are shared by reference, and
    /// since .NET strings cannot be changed in place, the two objects stay independent.
    /// </summary>
    public void CopyTo(CostumeData other)
    {
        other.costumeNumber = costumeNumber;
        other.costumeType = costumeType;
        other.costumeName = costumeName;
        other.creatureId = creatureId;
        other.costumePrefeb = costumePrefeb;
        other.costumeIcon = costumeIcon;
        other.premium = premium;
        other.costumeHp = costumeHp;
        other.costumeMp = costumeMp;
        other.costumeMpRegen = costumeMpRegen;
        other.costumeAttack = costumeAttack;
        other.costumeMovePoint = costumeMovePoint;
        other.costumeDr = costumeDr;
        other.costumeCr = costumeCr;
        other.costumeDgr = costumeDgr;
        other.costumeHr = costumeHr;
        other.costumeCar = costumeCar;
        other.costumeCadr = costumeCadr;
        other.costumeMastery = costumeMastery;
    }
}

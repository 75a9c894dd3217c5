/*
 * Represents one creature row of a 44-column CSV table. ReadData fills the properties from the
 * reader's current record by fixed zero-based column positions, GetValueAtIndex returns a field's
 * value for the same position, and CopyTo copies the row into another instance. The byte constants
 * are the shared map between column and field. The private SerializeField fields let Unity
 * serialize the row, while code goes through public properties that perform no checks. The
 * creature id, soul reference and five skill ids are read as text and passed to
 * DataFunc.ConvertHexU32; every other column uses CsvHelper's typed GetField.
 */
using System;
using CsvHelper;

[Serializable]
public class CreatureData
{
    /// <summary>
    /// Zero-based column positions 0 to 43, one per CSV column. They must match the table's column
    /// order and stay unique, since GetValueAtIndex uses them as switch case labels.
    /// </summary>
    public const byte iCreatureId               = 0;
    public const byte iTitle                    = 1;
    public const byte iName                     = 2;
    public const byte iSoulRef                  = 3;
    public const byte iCombatType               = 4;
    /// <summary>
    /// Many stats come as a base column followed by an f-suffixed column, for example iBaseHp at 5
    /// and iHpf at 6. The pairing is only positional here, and nothing in this class combines the
    /// two values.
    /// </summary>
    public const byte iBaseHp                   = 5;
    public const byte iHpf                      = 6;
    public const byte iBaseMp                   = 7;
    public const byte iMpf                      = 8;
    public const byte iBaseMpRegen              = 9;
    public const byte iMprf                     = 10;
    public const byte iBaseAttackPoint          = 11;
    public const byte iApf                      = 12;
    public const byte iMovePoint                = 13;
    public const byte iBaseDr                   = 14;
    public const byte iDrf                      = 15;
    public const byte iBaseCr                   = 16;
    public const byte iCrf                      = 17;
    public const byte iBaseDgr                  = 18;
    public const byte iDgrf                     = 19;
    public const byte iBaseHr                   = 20;
    public const byte iHrf                      = 21;
    public const byte iBaseCar                  = 22;
    public const byte iCarf                     = 23;
    public const byte iBaseCadr                 = 24;
    public const byte iCadrf                    = 25;
    public const byte iMastery                  = 26;
    /// <summary>
    /// Five skill slots sit in consecutive columns 27 to 31, each a separate column rather than a
    /// list.
    /// </summary>
    public const byte iSkill0                   = 27;
    public const byte iSkill1                   = 28;
    public const byte iSkill2                   = 29;
    public const byte iSkill3                   = 30;
    public const byte iSkill4                   = 31;
    public const byte iLevelType                = 32;
    public const byte iCreatureType             = 33;
    public const byte iMoveType0                = 34;
    public const byte iMoveType1                = 35;
    public const byte iMoveType2                = 36;
    public const byte iGraphicPrefeb            = 37;
    public const byte iCreatureIcon             = 38;
    public const byte iCoopertaion              = 39;
    public const byte iCooperationGrade         = 40;
    public const byte iUtilization              = 41;
    public const byte iDescription              = 42;
    public const byte iNotsale                  = 43;

    /// <summary>
    /// Field types set how ReadData converts each cell: int and float columns parse as numbers,
    /// byte columns need whole numbers from 0 to 255, and string columns are taken as text.
    /// Renaming any of these private fields makes Unity lose the value stored under the old name in
    /// serialized assets.
    /// </summary>
    [UnityEngine.SerializeField] private int _creatureId;
    [UnityEngine.SerializeField] private string _title;
    [UnityEngine.SerializeField] private string _name;
    [UnityEngine.SerializeField] private int _soulRef;
    [UnityEngine.SerializeField] private byte _combatType;
    [UnityEngine.SerializeField] private int _baseHp;
    [UnityEngine.SerializeField] private int _hpf;
    [UnityEngine.SerializeField] private int _baseMp;
    [UnityEngine.SerializeField] private float _mpf;
    [UnityEngine.SerializeField] private float _baseMpRegen;
    [UnityEngine.SerializeField] private float _mprf;
    [UnityEngine.SerializeField] private int _baseAttackPoint;
    [UnityEngine.SerializeField] private float _apf;
    [UnityEngine.SerializeField] private byte _movePoint;
    [UnityEngine.SerializeField] private float _baseDr;
    [UnityEngine.SerializeField] private float _drf;
    [UnityEngine.SerializeField] private float _baseCr;
    [UnityEngine.SerializeField] private float _crf;
    [UnityEngine.SerializeField] private float _baseDgr;
    [UnityEngine.SerializeField] private float _dgrf;
    [UnityEngine.SerializeField] private float _baseHr;
    [UnityEngine.SerializeField] private float _hrf;
    [UnityEngine.SerializeField] private float _baseCar;
    [UnityEngine.SerializeField] private float _carf;
    [UnityEngine.SerializeField] private float _baseCadr;
    [UnityEngine.SerializeField] private float _cadrf;
    [UnityEngine.SerializeField] private float _mastery;
    /// <summary>
    /// The five fixed skill slots are separate fields. Adding a sixth slot means a new constant,
    /// field, property, ReadData line, switch case and CopyTo line.
    /// </summary>
    [UnityEngine.SerializeField] private int _skill0;
    [UnityEngine.SerializeField] private int _skill1;
    [UnityEngine.SerializeField] private int _skill2;
    [UnityEngine.SerializeField] private int _skill3;
    [UnityEngine.SerializeField] private int _skill4;
    [UnityEngine.SerializeField] private byte _levelType;
    [UnityEngine.SerializeField] private byte _creatureType;
    [UnityEngine.SerializeField] private byte _moveType0;
    [UnityEngine.SerializeField] private byte _moveType1;
    [UnityEngine.SerializeField] private byte _moveType2;
    [UnityEngine.SerializeField] private string _graphicPrefeb;
    [UnityEngine.SerializeField] private string _creatureIcon;
    [UnityEngine.SerializeField] private byte _coopertaion;
    [UnityEngine.SerializeField] private byte _cooperationGrade;
    [UnityEngine.SerializeField] private byte _utilization;
    [UnityEngine.SerializeField] private string _description;
    [UnityEngine.SerializeField] private byte _notsale;
    /// <summary>The creature's scale after a rebirth; -1 for none.</summary>
    [UnityEngine.SerializeField] private float _rebirthscale = -1f;


    /// <summary>
    /// The properties below are plain accessors with no validation; setting one changes only this
    /// instance.
    /// </summary>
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

    public string title
    {
        get
        {
            return _title;
        }
        set
        {
            _title = value;
        }
    }

    public string name
    {
        get
        {
            return _name;
        }
        set
        {
            _name = value;
        }
    }

    /// <summary>
    /// Holds the converted id from column 3; no lookup of the referenced row happens here.
    /// </summary>
    public int soulRef
    {
        get
        {
            return _soulRef;
        }
        set
        {
            _soulRef = value;
        }
    }

    public byte combatType
    {
        get
        {
            return _combatType;
        }
        set
        {
            _combatType = value;
        }
    }

    /// <summary>
    /// Stats are stored exactly as read; no scaling by level or by the f-suffixed columns happens
    /// in this class.
    /// </summary>
    public int baseHp
    {
        get
        {
            return _baseHp;
        }
        set
        {
            _baseHp = value;
        }
    }

    public int hpf
    {
        get
        {
            return _hpf;
        }
        set
        {
            _hpf = value;
        }
    }

    public int baseMp
    {
        get
        {
            return _baseMp;
        }
        set
        {
            _baseMp = value;
        }
    }

    public float mpf
    {
        get
        {
            return _mpf;
        }
        set
        {
            _mpf = value;
        }
    }

    public float baseMpRegen
    {
        get
        {
            return _baseMpRegen;
        }
        set
        {
            _baseMpRegen = value;
        }
    }

    public float mprf
    {
        get
        {
            return _mprf;
        }
        set
        {
            _mprf = value;
        }
    }

    public int baseAttackPoint
    {
        get
        {
            return _baseAttackPoint;
        }
        set
        {
            _baseAttackPoint = value;
        }
    }

    public float apf
    {
        get
        {
            return _apf;
        }
        set
        {
            _apf = value;
        }
    }

    public byte movePoint
    {
        get
        {
            return _movePoint;
        }
        set
        {
            _movePoint = value;
        }
    }

    public float baseDr
    {
        get
        {
            return _baseDr;
        }
        set
        {
            _baseDr = value;
        }
    }

    public float drf
    {
        get
        {
            return _drf;
        }
        set
        {
            _drf = value;
        }
    }

    public float baseCr
    {
        get
        {
            return _baseCr;
        }
        set
        {
            _baseCr = value;
        }
    }

    public float crf
    {
        get
        {
            return _crf;
        }
        set
        {
            _crf = value;
        }
    }

    public float baseDgr
    {
        get
        {
            return _baseDgr;
        }
        set
        {
            _baseDgr = value;
        }
    }

    public float dgrf
    {
        get
        {
            return _dgrf;
        }
        set
        {
            _dgrf = value;
        }
    }

    public float baseHr
    {
        get
        {
            return _baseHr;
        }
        set
        {
            _baseHr = value;
        }
    }

    public float hrf
    {
        get
        {
            return _hrf;
        }
        set
        {
            _hrf = value;
        }
    }

    public float baseCar
    {
        get
        {
            return _baseCar;
        }
        set
        {
            _baseCar = value;
        }
    }

    public float carf
    {
        get
        {
            return _carf;
        }
        set
        {
            _carf = value;
        }
    }

    public float baseCadr
    {
        get
        {
            return _baseCadr;
        }
        set
        {
            _baseCadr = value;
        }
    }

    public float cadrf
    {
        get
        {
            return _cadrf;
        }
        set
        {
            _cadrf = value;
        }
    }

    public float mastery
    {
        get
        {
            return _mastery;
        }
        set
        {
            _mastery = value;
        }
    }

    /// <summary>
    /// Holds a converted skill id; nothing here checks that the id exists.
    /// </summary>
    public int skill0
    {
        get
        {
            return _skill0;
        }
        set
        {
            _skill0 = value;
        }
    }

    public int skill1
    {
        get
        {
            return _skill1;
        }
        set
        {
            _skill1 = value;
        }
    }

    public int skill2
    {
        get
        {
            return _skill2;
        }
        set
        {
            _skill2 = value;
        }
    }

    public int skill3
    {
        get
        {
            return _skill3;
        }
        set
        {
            _skill3 = value;
        }
    }

    public int skill4
    {
        get
        {
            return _skill4;
        }
        set
        {
            _skill4 = value;
        }
    }

    public byte levelType
    {
        get
        {
            return _levelType;
        }
        set
        {
            _levelType = value;
        }
    }

    public byte creatureType
    {
        get
        {
            return _creatureType;
        }
        set
        {
            _creatureType = value;
        }
    }

    public byte moveType0
    {
        get
        {
            return _moveType0;
        }
        set
        {
            _moveType0 = value;
        }
    }

    public byte moveType1
    {
        get
        {
            return _moveType1;
        }
        set
        {
            _moveType1 = value;
        }
    }

    public byte moveType2
    {
        get
        {
            return _moveType2;
        }
        set
        {
            _moveType2 = value;
        }
    }

    public string graphicPrefeb
    {
        get
        {
            return _graphicPrefeb;
        }
        set
        {
            _graphicPrefeb = value;
        }
    }

    public string creatureIcon
    {
        get
        {
            return _creatureIcon;
        }
        set
        {
            _creatureIcon = value;
        }
    }

    public byte coopertaion
    {
        get
        {
            return _coopertaion;
        }
        set
        {
            _coopertaion = value;
        }
    }

    public byte cooperationGrade
    {
        get
        {
            return _cooperationGrade;
        }
        set
        {
            _cooperationGrade = value;
        }
    }

    public byte utilization
    {
        get
        {
            return _utilization;
        }
        set
        {
            _utilization = value;
        }
    }

    /// <summary>
    /// Read-only. There is no setter and no column constant, and ReadData, GetValueAtIndex and
    /// CopyTo never touch it. Its value comes only from the field initializer or from Unity's
    /// serialized data.
    /// </summary>
    public float rebirthscale
    {
        get
        {
            return _rebirthscale;
        }
    }

    public string description
    {
        get
        {
            return _description;
        }
        set
        {
            _description = value;
        }
    }

    public byte notsale
    {
        get
        {
            return _notsale;
        }
        set
        {
            _notsale = value;
        }
    }

    /// <summary>
    /// Fills this instance from the reader's current record. The caller must have moved the reader
    /// to that record first, since this method never advances it.
    /// </summary>
    public void ReadData(CsvReader reader)
    {
        // A null reader or an empty record returns before any assignment, keeping the previous or
        // default values.
        if (reader == null || reader.IsRecordEmpty()) return;
        // Id-like columns (the creature id here, plus the soul reference and the five skills
        // below) are fetched as raw text and converted by DataFunc.ConvertHexU32 rather than by
        // GetField<int>.
        creatureId = DataFunc.ConvertHexU32(reader.GetField(iCreatureId));
        title = reader.GetField<string>(iTitle);
        name = reader.GetField<string>(iName);
        soulRef = DataFunc.ConvertHexU32(reader.GetField(iSoulRef));
        combatType = reader.GetField<byte>(iCombatType);
        // Assignments run in column order. If one cell fails conversion and GetField throws,
        // earlier fields already hold the new row while later ones keep their old values.
        baseHp = reader.GetField<int>(iBaseHp);
        // hpf is read as an int, unlike the float f-suffixed columns that follow, so a fractional
        // value in this column cannot convert.
        hpf = reader.GetField<int>(iHpf);
        baseMp = reader.GetField<int>(iBaseMp);
        // mpf is the first float column; float columns accept fractional values such as 1.5.
        mpf = reader.GetField<float>(iMpf);
        baseMpRegen = reader.GetField<float>(iBaseMpRegen);
        mprf = reader.GetField<float>(iMprf);
        baseAttackPoint = reader.GetField<int>(iBaseAttackPoint);
        apf = reader.GetField<float>(iApf);
        // movePoint is a byte, so the column must fit 0 to 255.
        movePoint = reader.GetField<byte>(iMovePoint);
        baseDr = reader.GetField<float>(iBaseDr);
        drf = reader.GetField<float>(iDrf);
        baseCr = reader.GetField<float>(iBaseCr);
        crf = reader.GetField<float>(iCrf);
        baseDgr = reader.GetField<float>(iBaseDgr);
        dgrf = reader.GetField<float>(iDgrf);
        baseHr = reader.GetField<float>(iBaseHr);
        hrf = reader.GetField<float>(iHrf);
        baseCar = reader.GetField<float>(iBaseCar);
        carf = reader.GetField<float>(iCarf);
        baseCadr = reader.GetField<float>(iBaseCadr);
        cadrf = reader.GetField<float>(iCadrf);
        mastery = reader.GetField<float>(iMastery);
        // Each skill column goes through the same hex conversion as the creature id.
        skill0 = DataFunc.ConvertHexU32(reader.GetField(iSkill0));
        skill1 = DataFunc.ConvertHexU32(reader.GetField(iSkill1));
        skill2 = DataFunc.ConvertHexU32(reader.GetField(iSkill2));
        skill3 = DataFunc.ConvertHexU32(reader.GetField(iSkill3));
        skill4 = DataFunc.ConvertHexU32(reader.GetField(iSkill4));
        // The byte-typed type and move columns that follow need whole numbers from 0 to 255.
        levelType = reader.GetField<byte>(iLevelType);
        creatureType = reader.GetField<byte>(iCreatureType);
        // Three move types occupy columns 34 to 36 and are stored separately.
        moveType0 = reader.GetField<byte>(iMoveType0);
        moveType1 = reader.GetField<byte>(iMoveType1);
        moveType2 = reader.GetField<byte>(iMoveType2);
        // Prefab and icon columns are kept as strings; nothing here checks that they name existing
        // assets.
        graphicPrefeb = reader.GetField<string>(iGraphicPrefeb);
        creatureIcon = reader.GetField<string>(iCreatureIcon);
        // The cooperation columns 39 and 40 and utilization at 41 are bytes, range 0 to 255.
        coopertaion = reader.GetField<byte>(iCoopertaion);
        cooperationGrade = reader.GetField<byte>(iCooperationGrade);
        utilization = reader.GetField<byte>(iUtilization);
        description = reader.GetField<string>(iDescription);
        // Position 43 is the highest index read, so each record is expected to have at least 44
        // columns.
        notsale = reader.GetField<byte>(iNotsale);
    }

    /// <summary>
    /// Returns the value at column position index, boxed as object. For example, index 5 (iBaseHp)
    /// gives baseHp as an int, and index 42 gives the description string.
    /// </summary>
    public object GetValueAtIndex(int index)
    {
        // Every case uses the same constant as ReadData, so column n and index n always refer to
        // the same field.
        switch (index)
        {
            case iCreatureId: return creatureId;
            case iTitle: return title;
            case iName: return name;
            case iSoulRef: return soulRef;
            case iCombatType: return combatType;
            case iBaseHp: return baseHp;
            case iHpf: return hpf;
            case iBaseMp: return baseMp;
            case iMpf: return mpf;
            case iBaseMpRegen: return baseMpRegen;
            case iMprf: return mprf;
            case iBaseAttackPoint: return baseAttackPoint;
            case iApf: return apf;
            case iMovePoint: return movePoint;
            case iBaseDr: return baseDr;
            case iDrf: return drf;
            case iBaseCr: return baseCr;
            case iCrf: return crf;
            case iBaseDgr: return baseDgr;
            case iDgrf: return dgrf;
            case iBaseHr: return baseHr;
            case iHrf: return hrf;
            case iBaseCar: return baseCar;
            case iCarf: return carf;
            case iBaseCadr: return baseCadr;
            case iCadrf: return cadrf;
            case iMastery: return mastery;
            case iSkill0: return skill0;
            case iSkill1: return skill1;
            case iSkill2: return skill2;
            case iSkill3: return skill3;
            case iSkill4: return skill4;
            case iLevelType: return levelType;
            case iCreatureType: return creatureType;
            case iMoveType0: return moveType0;
            case iMoveType1: return moveType1;
            case iMoveType2: return moveType2;
            case iGraphicPrefeb: return graphicPrefeb;
            case iCreatureIcon: return creatureIcon;
            case iCoopertaion: return coopertaion;
            case iCooperationGrade: return cooperationGrade;
            case iUtilization: return utilization;
            case iDescription: return description;
            case iNotsale: return notsale;
        }
        // Indexes that are not among the constants, such as 44 or -1, fall through to null.
        // rebirthscale has no index and can never be returned.
        return null;
    }

    /// <summary>
    /// Overwrites every settable property of other with this row's values; other must not be null.
    /// Strings are shared by reference, which keeps the copies independent because .NET strings
    /// cannot be modified in place.
    /// </summary>
    public void CopyTo(CreatureData other)
    {
        other.creatureId = creatureId;
        other.title = title;
        other.name = name;
        other.soulRef = soulRef;
        other.combatType = combatType;
        other.baseHp = baseHp;
        other.hpf = hpf;
        other.baseMp = baseMp;
        other.mpf = mpf;
        other.baseMpRegen = baseMpRegen;
        other.mprf = mprf;
        other.baseAttackPoint = baseAttackPoint;
        other.apf = apf;
        other.movePoint = movePoint;
        other.baseDr = baseDr;
        other.drf = drf;
        other.baseCr = baseCr;
        other.crf = crf;
        other.baseDgr = baseDgr;
        other.dgrf = dgrf;
        other.baseHr = baseHr;
        other.hrf = hrf;
        other.baseCar = baseCar;
        other.carf = carf;
        other.baseCadr = baseCadr;
        other.cadrf = cadrf;
        other.mastery = mastery;
        other.skill0 = skill0;
        other.skill1 = skill1;
        other.skill2 = skill2;
        other.skill3 = skill3;
        // Skill slots copy as plain ints, so no skill objects are shared between rows.
        other.skill4 = skill4;
        other.levelType = levelType;
        other.creatureType = creatureType;
        other.moveType0 = moveType0;
        other.moveType1 = moveType1;
        other.moveType2 = moveType2;
        other.graphicPrefeb = graphicPrefeb;
        other.creatureIcon = creatureIcon;
        other.coopertaion = coopertaion;
        other.cooperationGrade = cooperationGrade;
        other.utilization = utilization;
        other.description = description;
        other.notsale = notsale;
    }
}

/// <summary>
/// Five plain data holders, each exposing private fields through get/set properties that read and
/// write them directly, with no validation, computation or links between the classes. Values are
/// kept exactly as assigned, so negative numbers, zero and null references pass through unchanged.
/// </summary>
public class RewardCreatureStatus
{
	private long _instanceID;
	private int	 _currentEXP;
	private int  _rewardEXP;
	private int	 _currentLevel;
	private int  _rewardLevel;

    public long instanceID
    {
		get { return _instanceID;	}
        set { _instanceID = value;	}
    }

    public int currentEXP
    {
		get { return _currentEXP;	}
        set { _currentEXP = value;	}
    }

    public int rewardEXP
    {
		get { return _rewardEXP;	}
        set { _rewardEXP = value; }
    }
	
    public int currentLevel
    {
		get { return _currentLevel; }
        set { _currentLevel = value; }
    }

    /// <summary>
    /// Nothing derives rewardLevel from rewardEXP or currentLevel, so callers must set each one
    /// themselves.
    /// </summary>
    public int rewardLevel
    {
		get { return _rewardLevel; }
        set { _rewardLevel = value; }
    }
}

/// <summary>
/// Holds an id beside an InventoryMonsterData reference and a flag. The id is stored separately and
/// is never read from or checked against the referenced object.
/// </summary>
public class RewardNewCreature
{
	private long				_instanceID;
	private InventoryMonsterData _invenMonster;
	private bool				_isNewProfile;

    public long instanceID
    {
		get { return _instanceID;	}
        set { _instanceID = value;	}
    }

    public InventoryMonsterData invenMonster
    {
		get { return _invenMonster;	}
        set { _invenMonster = value;	}
    }
	
    public bool isNewProfile
    {
		get { return _isNewProfile; }
        set { _isNewProfile = value; }
    }
}

/// <summary>
/// The count is independent of geneData, and a null geneData or a zero count is accepted.
/// </summary>
public class RewardGene
{
	private GeneData _geneData;
	private int		_rewardCount;

    public GeneData geneData
    {
		get { return _geneData;	}
        set { _geneData = value;	}
    }
	
    public int	rewardCount
    {
		get { return _rewardCount; }
        set { _rewardCount = value; }
    }
}

/// <summary>
/// Same id-plus-reference shape as RewardNewCreature but without the flag. The id and the equipment
/// object are set independently.
/// </summary>
public class RewardNewEquipment
{
	private long					_instanceID;
	private InventoryEquipmentData _inventoryEquipment;

    public long instanceID
    {
		get { return _instanceID;	}
        set { _instanceID = value;	}
    }

    public InventoryEquipmentData inventoryEquipment
    {
		get { return _inventoryEquipment;	}
        set { _inventoryEquipment = value;	}
    }
}

/// <summary>
/// Unlike the two classes that carry an id, this pairs the item reference with a count and holds no
/// separate id.
/// </summary>
public class RewardNewItem
{
	private InventoryItemData	_invenItem;
	private int					_rewardCount;

    public InventoryItemData invenItem
    {
		get { return _invenItem;	}
        set { _invenItem = value;	}
    }
	
    public int rewardCount
    {
		get { return _rewardCount; }
        set { _rewardCount = value; }
    }
}

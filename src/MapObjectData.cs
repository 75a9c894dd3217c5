/// <summary>
/// Map object enums: which side an object affects, and object versus item.
/// </summary>
public enum MapObjectPropertyType : byte
{
	All,
	Player,
	Monster,
	NoneTarget
}

public enum MapObjectType : byte
{
    MapObject,
    MapItem
}

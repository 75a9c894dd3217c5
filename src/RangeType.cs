/// <summary>
/// Twenty byte-sized members numbered 0 to 19; Normal, value 0, is the default.
/// </summary>
public enum RangeType : byte
{
	Normal,
	Square,
	All,
	Vertical,
	Horizontal,
	Cross,
	Sector,
	Piercing1,
	Piercing3,
	Normal_Self,
	Square_Self,
	Cross_Self,
	Bearing,
	Bearing_Self,
	XCross,
	XCross_Self,
	Piercing1_Self,
	Piercing3_Self,
	Piercing5,
	Piercing1_Cross_Self
}

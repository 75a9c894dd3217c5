using UnityEngine;

// 미지의 이능력 이미지 타입 (1: 일반, 2: 청색, 3: 일반+청색)
public enum UnknownGeneType
{
	/// <summary>
	/// Starts at 1, so 0 is not a named value; the third value is the first two together.
	/// </summary>
	CommonUnknownGene = 1,
	BlueUnknownGene,
	AllUnknownGene,
}

using System;

/// <summary>
/// One spoke of the job wheel (row index = job - 1): the damage factor of that job against a Rock
/// (meleeAttack), a Scissors (rangeAttack) and a Paper (magicAttack) target.
/// </summary>
[Serializable]
public class CreatureTypeData
{
	#region Members
	[UnityEngine.SerializeField]
	private float _meleeAttack;
	[UnityEngine.SerializeField]
	private float _rangeAttack;
	[UnityEngine.SerializeField]
	private float _magicAttack;
	#endregion // Members

	#region Properties
	public float meleeAttack { get { return _meleeAttack; } }
	public float rangeAttack { get { return _rangeAttack; } }
	public float magicAttack { get { return _magicAttack; } }
	#endregion // Properties
}

/// <summary>
/// What one effect row of a cast does to one target (GameRule.CalculateCastPower).
/// </summary>
public class EffectPowerInfo
{
	private float _finalPower;
	private readonly GameLogObject _log = new GameLogObject();

	public EffectPowerInfo(int index)
	{
		this.index = index;
	}

	/// <summary>
	/// The effect row of the skill (Skill.effectData) this entry is for.
	/// </summary>
	public int index { get; private set; }

	/// <summary>
	/// The power as it stands; each change keeps the value before it in prevPower, which the
	/// pipeline's log lines print.
	/// </summary>
	public float finalPower
	{
		get { return _finalPower; }
		set
		{
			prevPower = _finalPower;
			_finalPower = value;
		}
	}

	public float prevPower { get; private set; }

	/// <summary>
	/// The power before the target's match-up, height, facing, defence and weakness factors
	/// (GameRule.CalculateDamage applies them again to it).
	/// </summary>
	public float castOnlyPower;

	public bool isCritical;
	public bool isDodged;
	public bool isIgnored;
	public bool isImmune;

	/// <summary>
	/// An effect that did not land (dodged, ignored or resisted) gives nothing to the rows after it
	/// (GameRule.GetFinalEffectValue skips it).
	/// </summary>
	public bool isFailed { get { return isDodged || isIgnored || isImmune; } }

	public float jobFactor = 1f;
	public float heightFactor = 1f;
	public float directionFactor = 1f;
	public float movingTypeFactor;

	public string vfxName;
	public string hudText;
	public byte panelType;
	public int skillEffectId;

	public GameLogObject log { get { return _log; } }

	public void Log(string format, params object[] args)
	{
		_log.Log(format, args);
	}
}

using UnityEngine;

/// <summary>
/// What the laboratory's tool managers share: the tool's level and experience, the time until it is
/// ready again (counted from when the server gave it), how many times it was used today and how many
/// uses were bought.
/// </summary>
public abstract class LaboratoryToolManager
{
	private float _readyTime = 0f;

	public int level = 1;
	public int exp = 0;
	public int useCount = 0;
	public int cashCount = 0;

	protected void SetLeftTime(int seconds)
	{
		_readyTime = Time.realtimeSinceStartup + Mathf.Max(seconds, 0);
	}

	protected void SetState(int level, int exp, int cashCount)
	{
		this.level = level;
		this.exp = exp;
		this.cashCount = cashCount;
	}
}

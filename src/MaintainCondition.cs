/// <summary>
/// Conditions for a maintained value, numbered 0 to 2: up, adjust current, down.
/// </summary>
public enum MaintainCondition : byte
{
    MaintainValueUp = 0,
    AdjustCurrentValue,
    MaintainValueDown,
}

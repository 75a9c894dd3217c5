/// <summary>
/// The effects EffectManager creates; each is the prefab Resources/Effect/&lt;EffectId&gt;.
/// </summary>
public enum EffectId
{
	ButtonOk,
}

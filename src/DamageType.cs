/// <summary>
/// The kind of a hit, which picks the texture a TextureSwapAnimator swaps in.
/// </summary>
public enum DamageType : byte
{
	Normal,
}

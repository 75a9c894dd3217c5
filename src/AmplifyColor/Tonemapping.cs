namespace AmplifyColor
{
	/// <summary>
	/// Enum designating the current scene main camera tonemapping algorithm in use.
	/// If one of the 3 built-in tonemapping algorithms are used, set this value accordingly.
	/// If tonemapping is applied via script or is not applied at all, always set this value to 'Disabled'
	/// </summary>
	public enum Tonemapping
	{
		/// <summary>
		/// Disabled is 0, the default for an unset field.
		/// </summary>
		Disabled,
		Photographic,
		FilmicHable,
		FilmicACES
	}
}

namespace IXMERO.Quality
{
	/// <summary>
	/// Definitation of a quality layer used for games.
	/// </summary>
	public enum Layer
	{
		/// <summary>
		/// Not set
		/// </summary>
		NotSet = -1,

		/// <summary>
		/// The Low layer.
		/// </summary>
		Low = 0,

		/// <summary>
		/// The Med layer.
		/// </summary>
		Med = 1,

		/// <summary>
		/// The High layer.
		/// </summary>
		High = 2
	}
}

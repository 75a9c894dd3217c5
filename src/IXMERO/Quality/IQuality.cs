/*
 * Contract for objects that adjust themselves to a given quality Layer.
 */
namespace IXMERO.Quality
{
	public interface IQuality
	{
		void ApplyQuality(IXMERO.Quality.Layer quality);
	}
}

/*
 * Two quality levels: Mobile has value 0 and Standard has value 1.
 */
namespace AmplifyColor
{
	public enum Quality
	{
		Mobile = 0,
		Standard = 1
	}
}

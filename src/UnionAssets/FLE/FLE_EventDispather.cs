/*
 * Delegate type for handlers that receive a CEvent argument and return nothing.
 */
namespace UnionAssets.FLE
{
	public delegate void DataEventHandlerFunction(CEvent e);
}

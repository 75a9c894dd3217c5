/*
 * Delegate type for event handlers that take no arguments and return nothing.
 */
using UnionAssets.FLE;

namespace UnionAssets.FLE
{
	public delegate void EventHandlerFunction();
}

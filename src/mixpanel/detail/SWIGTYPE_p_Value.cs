/*
 * Wraps an opaque native pointer in a HandleRef so it can be passed to native calls. getCPtr turns
 * a null wrapper into a zero pointer, and the futureUse argument is ignored.
 */
namespace mixpanel.detail
{
    public class SWIGTYPE_p_Value
    {
        private System.Runtime.InteropServices.HandleRef swigCPtr;

        internal SWIGTYPE_p_Value(System.IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_Value()
        {
            swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
        }

        internal static System.Runtime.InteropServices.HandleRef getCPtr(SWIGTYPE_p_Value obj)
        {
            return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }
    }
}

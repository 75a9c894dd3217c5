/*
 * Holds an opaque native pointer as a HandleRef owned by this wrapper. The protected constructor
 * stores a zero pointer, and getCPtr returns the same zero handle for a null wrapper.
 */
namespace mixpanel.detail
{
    public class SWIGTYPE_p_std__wstring
    {
        private System.Runtime.InteropServices.HandleRef swigCPtr;

        internal SWIGTYPE_p_std__wstring(System.IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_std__wstring()
        {
            swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
        }

        internal static System.Runtime.InteropServices.HandleRef getCPtr(SWIGTYPE_p_std__wstring obj)
        {
            return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }
    }
}

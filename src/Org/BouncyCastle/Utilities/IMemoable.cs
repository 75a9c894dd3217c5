namespace Org.BouncyCastle.Utilities
{
    /// <summary>
    /// Copy snapshots the state and Reset restores it. Reset expects an object copied from the same
    /// type.
    /// </summary>
    public interface IMemoable
    {
        /**
		* Return a clone of this object.
		*
		* @return a copy of this instance.
		*/
        IMemoable Copy();

        /**
		* Restore a copied object state into this object.
		*
		* @param other an object originally {@link #copy() copied} from an object of the same type as this instance.
		* @throws ClassCastException if the provided object is not of the correct type.
		* @throws org.bouncycastle.util.MemoableResetException if the <code>other</code> parameter is in some other way invalid.
		*/
        void Reset(IMemoable other);
    }
}

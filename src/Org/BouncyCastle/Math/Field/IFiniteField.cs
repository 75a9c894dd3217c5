using System;

namespace Org.BouncyCastle.Math.Field
{
    /// <summary>
    /// Base contract for finite fields. The characteristic of any finite field is a prime number.
    /// </summary>
    public interface IFiniteField
    {
        /**
        * Returns the characteristic of the field.
        * 
        * @return Characteristic of this field.
        */
        BigInteger Characteristic { get; }

        /**
        * Returns the dimension of this field.
        * 
        * @return int Dimension of this field.
        */
        int Dimension { get; }
    }
}

/*
 * Polynomial described by its degree and the exponents of its present terms.
 */
using System;

namespace Org.BouncyCastle.Math.Field
{
    public interface IPolynomial
    {
        int Degree { get; }
        int[] GetExponentsPresent();
    }
}

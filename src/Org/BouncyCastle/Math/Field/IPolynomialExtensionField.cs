/*
 * Extension field whose construction is given by a minimal polynomial.
 */
using System;

namespace Org.BouncyCastle.Math.Field
{
    public interface IPolynomialExtensionField
        :	IExtensionField
    {
        IPolynomial MinimalPolynomial { get; }
    }
}

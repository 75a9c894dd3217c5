/*
 * Finite field built over a subfield, exposing that subfield and the extension degree.
 */
using System;

namespace Org.BouncyCastle.Math.Field
{
    public interface IExtensionField
        :	IFiniteField
    {
        IFiniteField Subfield { get; }
        int Degree { get; }
    }
}

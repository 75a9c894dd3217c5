/*
 * Contract for an elliptic-curve endomorphism exposing its point map and efficiency flag.
 */
using System;

namespace Org.BouncyCastle.Math.EC.Endo
{
    public interface ECEndomorphism
    {
        ECPointMap PointMap { get; }
        bool HasEfficientPointMap { get; }
    }
}

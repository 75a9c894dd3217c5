/*
 * Option flags holding only All, which sets all 32 bits of the uint.
 */
using System;

[FlagsAttribute]
public enum OptionFlag : uint
{
    All = uint.MaxValue,
}

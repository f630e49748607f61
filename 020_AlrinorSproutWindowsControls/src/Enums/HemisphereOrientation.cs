/*
 * Bit flags where PositiveAndNegative (3) equals Positive | Negative; no member is named for zero.
 */
using System;
using System.Windows;
using Alrinor.Sprout.ComponentModel;
namespace Alrinor.Sprout.Windows.Controls.Enums
{
    [Flags]
    public enum HemisphereOrientation
    {
        Positive = 1,
        Negative = 2,
        PositiveAndNegative = 3
    }
}

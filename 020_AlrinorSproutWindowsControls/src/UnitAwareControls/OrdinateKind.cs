/*
 * Undefined is 0, so each ordinate's value equals its position: First 1, Second 2, Third 3.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Diagnostics;
namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    public enum OrdinateKind
    {
        Undefined,
        FirstOrdinate,
        SecondOrdinate,
        ThirdOrdinate
    }
}

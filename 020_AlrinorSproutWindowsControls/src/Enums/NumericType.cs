/*
 * Enum values 0 to 2; default(NumericType) is None, not a numeric kind.
 */
using System;
using System.Windows;
using Alrinor.Sprout.ComponentModel;
namespace Alrinor.Sprout.Windows.Controls.Enums
{
    public enum NumericType
    {
        None,
        Integer,
        Double
    }
}

/*
 * Enum values 0 to 2; default(HemisphereType) is None.
 */
using System.Windows;
using Alrinor.Sprout.ComponentModel;
namespace Alrinor.Sprout.Windows.Controls.Enums
{
    public enum HemisphereType
    {
        None,
        Longitude,
        Latitude
    }
}

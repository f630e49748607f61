/*
 * Enum values 0 to 3; default(FlyoutBorderShape) is None, and the other shapes are 1 to 3.
 */
using System.Windows;
using System.Xml.Serialization;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Math;
namespace Alrinor.Sprout.Windows.Controls
{
    public enum FlyoutBorderShape
    {
        None,
        TopCornerRounded,
        WithHeader,
        Rectangle
    }
}

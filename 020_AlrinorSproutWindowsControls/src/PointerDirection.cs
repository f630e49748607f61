/*
 * None is 0 and the default; directions run clockwise from Up (1) to Left (4).
 */
using System.Windows;
using System.Xml.Serialization;
using Alrinor.Sprout.Math;
namespace Alrinor.Sprout.Windows.Controls
{
    public enum PointerDirection
    {
        None,
        Up,
        Right,
        Down,
        Left
    }
}

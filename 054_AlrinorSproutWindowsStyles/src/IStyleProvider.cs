/*
 * Defines a try-pattern lookup that returns a WPF Style for a string key.
 */
using System.Windows;

namespace Alrinor.Sprout.Windows.Styles
{
    public interface IStyleProvider
    {
        bool TryGetStyle(string styleKey, out Style style);
    }
}

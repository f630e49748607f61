using System.Windows;

namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// An action a branding provider runs on an element carrying a branding id.
    /// </summary>
    public delegate void FrameworkElementAction(UIElement element);
}

namespace Alrinor.Sprout.Windows.Controls
{
    using System.Runtime.InteropServices;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// A popup whose window is placed in the z-order by its owner rather than kept topmost; RECT is
    /// the native window rectangle used for that placement.
    /// </summary>
    public class NonTopmostPopup : Popup
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }
}

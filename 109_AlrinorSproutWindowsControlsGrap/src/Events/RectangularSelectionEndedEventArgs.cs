/*
 * Carries the final rectangle of a rectangular selection to handlers; the value is fixed at
 * construction.
 */
using System;
using System.Windows;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView.Events
{
    public sealed class RectangularSelectionEndedEventArgs : EventArgs
    {
        public RectangularSelectionEndedEventArgs(Rect rectangle)
        {
            this.Rectangle = rectangle;
        }

        public Rect Rectangle { get; private set; }
    }
}

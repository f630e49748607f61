/*
 * Carries a changed selection rectangle to handlers; the rectangle cannot be replaced after
 * construction.
 */
using System;
using System.Windows;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView.Events
{
    public sealed class SelectionRectangleChangedEventArgs : EventArgs
    {
        public SelectionRectangleChangedEventArgs(Rect rectangle)
        {
            this.Rectangle = rectangle;
        }

        public Rect Rectangle { get; private set; }
    }
}

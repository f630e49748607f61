/*
 * Event data carrying a PredefinedDirection fixed at construction; the class is not sealed.
 */
using System;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    public class SetPredefinedDirectionEventArgs : EventArgs
    {
        public SetPredefinedDirectionEventArgs(PredefinedDirection direction)
        {
            this.Direction = direction;
        }

        public PredefinedDirection Direction { get; private set; }
    }
}

/*
 * Event data pairing a graphical view mode with a view mode handler, both settable only within the
 * class.
 */
using System;

namespace Alrinor.Sprout.Interactivity
{
    public sealed partial class ViewModeChangedEventArgs : EventArgs
    {
        public GraphicalViewMode ViewMode { get; private set; }

        public IViewModeHandler Handler { get; private set; }
    }
}

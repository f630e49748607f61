/*
 * Carries a graphical view mode together with its handler as event data, and both values stay
 * fixed after construction because the setters are private and only the constructor assigns them.
 */
using System;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Operations;

namespace Alrinor.Sprout.Interactivity.Events
{
    public sealed class ViewModeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Stores both arguments as given, with no null checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewModeChangedEventArgs(GraphicalViewMode viewMode, IViewModeHandler handler) : base()
        {
            ViewMode = viewMode;
            Handler = handler;
        }

        public GraphicalViewMode ViewMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        public IViewModeHandler Handler
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
    }
}

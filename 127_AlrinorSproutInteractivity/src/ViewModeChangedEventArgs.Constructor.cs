/*
 * Stores the new view mode and its handler for the view-mode change event.
 */
namespace Alrinor.Sprout.Interactivity
{
    public sealed partial class ViewModeChangedEventArgs
    {
        public ViewModeChangedEventArgs(GraphicalViewMode viewMode, IViewModeHandler handler)
        {
            ViewMode = viewMode;
            Handler = handler;
        }
    }
}

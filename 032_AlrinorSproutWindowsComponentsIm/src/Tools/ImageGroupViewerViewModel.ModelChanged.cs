using Caliburn.Micro;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    public sealed partial class ImageGroupViewerViewModel
    {
        /// <summary>
        /// A model change may move points or change the stereo pairs, so the cached projections are
        /// dropped and the stereo pair table is rebuilt on the UI thread.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            lock (pointsReprojectionResults)
            {
                pointsReprojectionResults.Clear();
            }

            if (DocumentContext != null)
            {
                Execute.BeginOnUIThread(LoadStereoPairs);
            }
        }
    }
}

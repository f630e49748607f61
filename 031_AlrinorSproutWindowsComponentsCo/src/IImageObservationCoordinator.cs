/*
 * Shares image-observation state: the active image group, its view model counterpart, the active
 * stereo pair, the intersection mode and an edit-mode flag. It raises events when the group, the
 * view model or the edit mode change, and when an image point is picked or removed. For each image
 * group, forward intersections and remote points are handled through matching Get, Refresh and
 * Release calls.
 */
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Windows.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Imaging;
using System;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IImageObservationCoordinator
    {
        event EventHandler ImageGroupChanged;

        event EventHandler ImageGroupViewModelUpdated;

        event EventHandler EditModeChanged;

        event EventHandler<ImagePointPickedEventArgs> ImagePointPicked;

        event EventHandler<ImagePointRemovedEventArgs> ImagePointRemoved;

        IImageGroup ActiveImageGroup { get; set; }

        /// <summary>
        /// Typed as IImageGroup, like ActiveImageGroup, and not as a distinct view model type.
        /// </summary>
        IImageGroup ActiveImageGroupViewModel { get; set; }

        IStereoPair ActiveStereoPair { get; set; }

        ImageIntersectionMode ImageIntersectionMode { get; set; }

        bool IsEditMode { get; set; }

        void CancelPrepare(IImageGroup imageGroup);

        ForwardIntersection GetForwardIntersection(IImageGroup imageGroup);

        RemotePoint GetRemotePoint(IImageGroup imageGroup);

        void NotifyViewModelUpdated();

        /// <summary>
        /// PickImagePoint and RemoveImagePoint take the same argument types as the ImagePointPicked
        /// and ImagePointRemoved events.
        /// </summary>
        void PickImagePoint(ImagePointPickedEventArgs eventArgs);

        void RefreshForwardIntersection(IImageGroup imageGroup);

        void RefreshRemotePoint(IImageGroup imageGroup);

        void RemoveImagePoint(ImagePointRemovedEventArgs eventArgs);

        void ReleaseForwardIntersection(IImageGroup imageGroup);

        void ReleaseRemotePoint(IImageGroup imageGroup);
    }
}

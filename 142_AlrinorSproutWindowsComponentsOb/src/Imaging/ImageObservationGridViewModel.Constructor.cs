using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    /// <summary>
    /// The constructor the MVS result row chains to: an observation of an image group, referenced through the group's MVS application
    /// (ground control point results) when the row has MVS results, else through its stereo pairs.
    /// </summary>
    internal sealed partial class ImageObservationGridViewModel
    {
        private ImageObservationGridViewModel(DomainItemViewModelContext domainItemViewModelContext, IImageGroup imageGroup, IImageObservation imageObservation, int indexStereoPair, int indexImageObservation, bool isGroundControlPoint)
            : base(domainItemViewModelContext, (IDomainObject)imageObservation)
        {
            this.imageGroup = imageGroup;
            this.indexStereoPair = indexStereoPair;
            this.indexImageObservation = indexImageObservation;
            this.isMvsApplicationGroundControlPoint = isGroundControlPoint;
            this.objectReference = new FastLazy<IObjectReference>(() => this.mvsProcessingResult != null ? this.GetMvsObjectReference() : this.GetStereoPairObjectReference());
            this.SetImageObservation(imageObservation);
        }
    }
}

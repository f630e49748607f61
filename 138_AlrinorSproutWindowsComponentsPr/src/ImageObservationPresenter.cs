/*
 * Sets the image group name and technical point id on an image observation's view model, then
 * chooses which property definition group the grid shows. It searches the group's stereo pairs
 * first and then four ground control point lists in turn. The first match sets the point id and
 * returns its group's definitions; otherwise the list comes back empty.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Windows.ViewModels;
namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed class ImageObservationPresenter : EntityPresenter<IImageObservation>
    {
        public ImageObservationPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        public override List<Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition> GetPropertyDefinitions()
        {
            // A direct cast, so a view model of any other type throws here.
            var imageObservationViewModel = (ImageObservationViewModel)this.ViewModel;
            List<Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition> result = new List<Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition>();
            if(PropertyViewModel.CurrentRootViewModel is IImageGroup imageGroup)
            {
                imageObservationViewModel.ImageGroupName = imageGroup.Name;
                if(imageGroup.StereoPairApplication != null)
                {
                    var stereoPair = imageGroup.StereoPairApplication.StereoPairs.FirstOrDefault(s => s.ImageObservations.Any(io => ImageObservationMetadata.AreEqual(io, imageObservationViewModel)));
                    if(stereoPair != null)
                    {
                        imageObservationViewModel.PointId = stereoPair.TechnicalPoint.PointId();
                        result.AddRange(this.GetPropertyDefinitions("ImageGroupName_StereoPair"));
                        return result;
                    }
                }
                // Runs only when no point id was set before this call. A point id left from an
                // earlier call skips this search and returns an empty list.
                if(string.IsNullOrEmpty(imageObservationViewModel.PointId) && imageGroup.MvsApplication != null)
                {
                    // The ?? chain tries each list in order, result lists before input lists and
                    // regular before verification. A list that is null or has no match falls
                    // through to the next.
                    var stereoPair = 
                        imageGroup.MvsApplication.GroundControlPointsResult?.FirstOrDefault(s => s.ImageObservations.Any(io => ImageObservationMetadata.AreEqual(io, imageObservationViewModel))) ??
                        imageGroup.MvsApplication.GroundControlPoints?.FirstOrDefault(s => s.ImageObservations.Any(io => ImageObservationMetadata.AreEqual(io, imageObservationViewModel))) ??
                        imageGroup.MvsApplication.VerificationGroundControlPointsResult?.FirstOrDefault(s => s.ImageObservations.Any(io => ImageObservationMetadata.AreEqual(io, imageObservationViewModel))) ??
                        imageGroup.MvsApplication.VerificationGroundControlPoints?.FirstOrDefault(s => s.ImageObservations.Any(io => ImageObservationMetadata.AreEqual(io, imageObservationViewModel)));
                    if(stereoPair != null)
                    {
                        imageObservationViewModel.PointId = stereoPair.TechnicalPoint.PointId();
                        result.AddRange(this.GetPropertyDefinitions("ImageGroupName_GroundControlPoint"));
                        return result;
                    }
                }
            }
            // Empty when the root is not an image group or nothing matched, though a matched image
            // group has already set ImageGroupName.
            return result;
        }
    }
}

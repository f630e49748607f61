/*
 * Decides whether a technical point gets an image point flyout, and builds the settings for it.
 * CanCreateSettings accepts only perimeter points that have at least one stereo pair application
 * image group in the document's query cache. CreateSettings casts the provider to ITechnicalPoint
 * without checking, so callers must get true from CanCreateSettings first.
 */
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter.FlyoutSettings
{
    public sealed class StereoPairTechnicalPointSettingsFactory : IFlyoutSettingsFactory
    {
        public bool CanCreateSettings(IMetadataProvider metadataProvider, IDocumentContext documentContext)
        {
            var technicalPoint = metadataProvider as ITechnicalPoint;

            if (technicalPoint != null && technicalPoint.PointRole == PointRole.Perimeter)
            {
                // The query cache is indexed by the point itself; an empty sequence of image
                // groups yields false.
                return documentContext.QueryCache.TechnicalPointToStereoPairApplicationImageGroup[technicalPoint]
                    .Any();
            }

            return false;
        }

        public FlyoutSettings CreateSettings(IMetadataProvider metadataProvider, IDocumentContext context)
        {
            var flyoutSettings = new FlyoutSettings();

            flyoutSettings.Title = Resources.FlyoutTitle_ImagePoint;
            flyoutSettings.FlyoutId = FlyoutId.ImagePoint;
            flyoutSettings.ViewModel = new ImagePointFlyoutViewModel((ITechnicalPoint)metadataProvider, context);
            flyoutSettings.ToolTip = Resources.Tooltip_Show_ImageObservations;

            return flyoutSettings;
        }
    }
}

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter.FlyoutSettings
{
    /// <summary>
    /// <see cref="IFlyoutSettingsFactory"/> for the <see cref="Interfaces.IPropertyViewer"/> to identify the "ComputeAveragedPoint" <see cref="IFlyout"/>.
    /// </summary>
    public class AveragedPointFlyoutSettingsFactory : IFlyoutSettingsFactory
    {
        /// <inheritdoc />
        public bool CanCreateSettings(IMetadataProvider metadataProvider, IDocumentContext documentContext)
        {
            // Only computed points offer the averaged point flyout; any other metadata provider,
            // including non-points, gets no flyout.
            if (metadataProvider is ITechnicalPoint point)
            {
                return point.PointRole == PointRole.ComputedPoint;
            }

            return false;
        }

        /// <inheritdoc />
        public FlyoutSettings CreateSettings(IMetadataProvider metadataProvider, IDocumentContext documentContext)
        {
            // The cast relies on CanCreateSettings having returned true first; any other provider
            // throws InvalidCastException here.
#if OTHER_DOMAIN_VERSION
            var settings = new FlyoutSettings
            {
                Title = Resources.FlyoutTitle_Compute_Average_Point,
                FlyoutId = ComputeAveragePointFlyoutViewModel.Id,
                ViewModel = new ComputeAveragePointFlyoutViewModel((ITechnicalPoint)metadataProvider, documentContext),
                ToolTip = Resources.Tooltip_Compute_Average_Point
            };

            return settings;
#else
            // ComputeAveragePointFlyoutViewModel is in no built part (097 leaves it out: it is built on 070's
            // AveragePointViewModel, which 070 leaves out), so no flyout is offered.
            return null;
#endif
        }
    }
}

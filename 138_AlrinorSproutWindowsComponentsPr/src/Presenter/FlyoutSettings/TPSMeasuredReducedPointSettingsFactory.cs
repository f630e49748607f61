/*
 * Decides whether a technical point view model gets a reduced measurement flyout, and builds the
 * settings for it. CanCreateSettings requires a TechnicalPointViewModel whose role is
 * TPSMeasuredReduced and whose entry in the query cache's point-to-TPS-reduced-measurement lookup
 * is not null. CreateSettings reads that same lookup again, so it depends on CanCreateSettings
 * having returned true for the same provider and context.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter.FlyoutSettings
{
    public class TPSMeasuredReducedPointSettingsFactory : IFlyoutSettingsFactory
    {
        public bool CanCreateSettings(IMetadataProvider metadataProvider, IDocumentContext documentContext)
        {
            var technicalPointViewModel = metadataProvider as TechnicalPointViewModel;

            if (technicalPointViewModel != null)
            {
                // The role test runs first and && short-circuits, so the cache is only queried for
                // reduced points.
                return technicalPointViewModel.PointRole == PointRole.TPSMeasuredReduced &&
                    documentContext.QueryCache.TechnicalPointToTPSReducedMeasurement[technicalPointViewModel] != null;
            }

            return false;
        }

        public FlyoutSettings CreateSettings(IMetadataProvider metadataProvider, IDocumentContext documentContext)
        {
            // The "as" cast gives null for any other provider type; the constructor call below
            // then dereferences it.
            var technicalPoint = metadataProvider as TechnicalPointViewModel;

            var flyoutSettings = new FlyoutSettings
                                     {
                                         Title = Resources.FlyoutTitle_ReducedMeasurement
                                     };

            flyoutSettings.FlyoutId = FlyoutId.ReducedMeasurement;
            // The cached measurement is passed through the point's TryBoxAdditional, and the
            // resulting ITPSReducedMeasurement goes to the view model together with the document
            // context.
            flyoutSettings.ViewModel =
                new ReducedMeasurementFlyoutViewModel(
                    technicalPoint.TryBoxAdditional<ITPSReducedMeasurement>(
                        documentContext.QueryCache.TechnicalPointToTPSReducedMeasurement[technicalPoint]),
                    documentContext);
            flyoutSettings.ToolTip = Resources.Tooltip_Show_TPSReducedObservationsMeasurements;

            return flyoutSettings;
        }
    }
}

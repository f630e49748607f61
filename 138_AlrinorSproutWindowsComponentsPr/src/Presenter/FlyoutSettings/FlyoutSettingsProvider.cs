/*
 * Builds the flyout settings (title, tooltip, flyout id and view model) for a selected model item
 * by asking a fixed, ordered list of factories and taking the result of the first one that accepts
 * the item, or null when none does. The COGO factory accepts technical points that the document's
 * query cache links to at least one COGO application. It reads the first linked application and
 * picks a view model from the type of that application's calculation parameter and, for
 * intersection, arc and line parameters, from the parameter's method. Every view model except
 * forward intersection is wrapped in a hidden-point or method-input flyout view model, chosen by
 * the application source. Unknown parameter types or methods throw NotSupportedException, and
 * CreateSettings casts without checking, so CanCreateSettings must accept the item first.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Traverse.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Intersection.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ForwardIntersection.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.ViewModels;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter.FlyoutSettings
{
    /// <summary>
    ///  A class for settings settings for a Point flyout in the SettingsAndTolerances content.
    /// </summary>
    public abstract class FlyoutSettingsProvider
    {
        #region Fields

        /// <summary>
        /// Static and shared by every call; the order matters because GetSettings stops at the
        /// first factory that accepts, so an earlier factory wins whenever several accept the same
        /// item.
        /// </summary>
        private static readonly List<IFlyoutSettingsFactory> Factories =
            new List<IFlyoutSettingsFactory>
            {
                new AveragedPointFlyoutSettingsFactory(),
                new COGOPointSettingsFactory(),
                new TPSMeasuredReducedPointSettingsFactory(),
                new StereoPairTechnicalPointSettingsFactory(),
            };

        #endregion Fields

        /// <summary>
        /// Get a new flyout settings based on the <paramref name="dataItem"/> that users passes in.
        /// Returns the settings of the first factory that can create them;
        /// otherwise, it will return a null reference
        /// </summary>
        public static FlyoutSettings GetSettings(IMetadataProvider dataItem, IDocumentContext documentContext)
        {
            foreach (var factory in Factories)
            {
                if (factory.CanCreateSettings(dataItem, documentContext))
                {
                    // Whatever the accepting factory returns is passed straight back, including
                    // null (the COGO factory returns null when the application has no parameter);
                    // later factories are not tried in that case.
                    return factory.CreateSettings(dataItem, documentContext);
                }
            }

            // Reached only when no factory in the list accepts the item.
            return null;
        }
    }

    /// <summary>
    /// A class for creating settings for a Point flyout in the SettingsAndTolerances content.
    /// </summary>
    public class COGOPointSettingsFactory : IFlyoutSettingsFactory
    {
        #region IFlyoutSettingsFactory

        /// <summary>
        /// Check whether the point belongs to a COGO tie type application.
        /// </summary>
        /// <param name="metadataProvider">A item in the model tree that is selected.</param>
        /// <param name="documentContext">Document context</param>
        /// <returns>True if the point is belongs to a COGO tie type application; and false otherwise.</returns>
        public bool CanCreateSettings(IMetadataProvider metadataProvider, IDocumentContext documentContext)
        {
            // Anything that is not a technical point, including null, fails this cast and leads to
            // false.
            var point = metadataProvider as ITechnicalPoint;
            if (point != null)
            {
                var queryCache = documentContext.QueryCache;
                // Accepts only when the cache lists at least one COGO application for this point;
                // CreateSettings repeats this lookup and relies on it.
                if (queryCache.TechnicalPointToCogoApplication[point].Any())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Get a new flyout settings based on the <paramref name="metadataProvider"/> that users passes in.
        /// </summary>
        /// <param name="metadataProvider">A item in the model tree that is selected.</param>
        /// <param name="documentContext">A document context where point is in.</param>
        /// <returns>Flyout settings for the point, or null if the point has no COGO application parameter.</returns>
        public FlyoutSettings CreateSettings(IMetadataProvider metadataProvider, IDocumentContext documentContext)
        {
            // Direct cast that throws InvalidCastException for other item types, so this is only
            // reached through GetSettings after CanCreateSettings returned true.
            var point = (ITechnicalPoint)metadataProvider;
            CogoApplication application = null;
            string title;
            if (documentContext.QueryCache.TechnicalPointToCogoApplication[point].Any())
            {
                // When several applications are linked to the point, only the first is used and
                // the rest are ignored.
                application = documentContext.QueryCache.TechnicalPointToCogoApplication[point].FirstOrDefault();
            }

            // Stays null only if the cache lists no application, i.e. when this method is called
            // without a prior CanCreateSettings check.
            if (application == null)
            {
                return null;
            }

            var applicationCalculationParameter = application.Parameter;
            if (applicationCalculationParameter == null)
            {
                // A null parameter gives null settings instead of an exception, and GetSettings
                // returns that null to its caller.
                return null;
            }

            PropertyChangedBase viewModel;
            string toolTip;

            // CHDEV_DisallowStringValueForStringsInCode: Hidden action id does not need to be localized because it does not show in UI
            string flyoutId;

            // Title and tooltip always share one resource string; the same hidden-point test picks
            // the wrapper in CreateandInitializeFlyoutViewModel, so title and wrapper stay
            // consistent.
            if (application.ApplicationSource == CogoApplicationSource.COGOHiddenPoint)
            {
                toolTip = Resources.FlyoutTitle_EditHiddenPoint;
                title = Resources.FlyoutTitle_EditHiddenPoint;
            }
            else
            {
                toolTip = Resources.FlyoutTitle_COGOPointInput;
                title = Resources.FlyoutTitle_COGOPointInput;
            }

            if (applicationCalculationParameter is CogoForwardIntersectionParameter)
            {
                // Built from the point itself rather than from the application, and not wrapped,
                // so the hidden-point title is the only part of the hidden-point handling this
                // branch gets.
                viewModel = new ComputeForwardIntersectionFlyoutViewModel(point, documentContext);
                flyoutId = "CogoForwardIntersectionFlyout";
            }
            else if (applicationCalculationParameter is CogoTraverseParameter)
            {
                // Each traverse view model gets its own CogoCalculation and the shared
                // ShapeManager from ProjectDisplayManager; the application is attached only
                // through the wrapper below.
                var traverseFlyoutVM = new TraversePointDirectionViewModel(
                    documentContext,
                    new CogoCalculation(),
                    ProjectDisplayManager.ShapeManager);
                viewModel = CreateandInitializeFlyoutViewModel(traverseFlyoutVM, application);
                flyoutId = "CogoTraverseFlyout";
            }
            else
            {
                // The pattern variables carry the concrete parameter into the factory helpers,
                // which read its Method to pick the view model.
                if (applicationCalculationParameter is CogoIntersectionParameter intersectionParameter)
                {
                    viewModel = CreateandInitializeFlyoutViewModel(CreateCOGOIntersectionViewModel(intersectionParameter, documentContext), application);
                    flyoutId = "CogoIntersectionFlyout";
                }
                else if (applicationCalculationParameter is CogoArcCalculationParameter arcParameter)
                {
                    viewModel = CreateandInitializeFlyoutViewModel(CreateCOGOArcCalculationViewModel(arcParameter, documentContext), application);
                    flyoutId = "CogoArcCalculationFlyout";
                }
                else if (applicationCalculationParameter is CogoLineSegmentCalculationParameter lineSegmentParameter)
                {
                    viewModel = CreateandInitializeFlyoutViewModel(CreateCOGOLineSegmentCalculationViewModel(lineSegmentParameter, documentContext), application);
                    flyoutId = "CogoLineSegmentCalculationFlyout";
                }
                else
                {
                    // A parameter type not handled above throws rather than returning null, so the
                    // exception reaches the caller of GetSettings.
                    throw new System.NotSupportedException();
                }
            }

            // FlyoutId is one of the fixed, non-localized identifiers set per branch above, while
            // Title and ToolTip come from localized resources.
            var flyoutSetting = new FlyoutSettings
            {
                Title = title,
                FlyoutId = flyoutId,
                ViewModel = viewModel,
                ToolTip = toolTip,
            };
            return flyoutSetting;
        }

        #endregion IFlyoutSettingsFactory
        /// <summary>
        /// Wraps an inner compute-points view model together with its application: hidden-point
        /// applications get the hidden-point input flyout, every other source gets the method input
        /// info flyout.
        /// </summary>
        private PropertyChangedBase CreateandInitializeFlyoutViewModel(ComputePointsMethodBaseViewModel innerModel, CogoApplication application)
        {
            if (application.ApplicationSource == CogoApplicationSource.COGOHiddenPoint)
            {
                return new CogoHiddenPointInputFlyoutViewModel(innerModel, application);
            }

            return new CogoMethodInputInfoFlyoutViewModel(innerModel, application);
        }

        /// <summary>
        /// Maps the arc parameter's method to its view model; each gets the document context, a new
        /// CogoCalculation and the shared ShapeManager, but not the parameter itself, whose
        /// application is attached later by the wrapper. For example, BasePoint yields
        /// ArcBasePointViewModel.
        /// </summary>
        private ComputePointsMethodBaseViewModel CreateCOGOArcCalculationViewModel(CogoArcCalculationParameter parameter, IDocumentContext documentContext)
        {
            var shapeManager = ProjectDisplayManager.ShapeManager;
            var calculationMethod = parameter.Method;
            var cogoCalculation = new CogoCalculation();
            switch (calculationMethod)
            {
                case CogoCurveCalculationMethod.OffsetPoint:
                    return new ArcOffsetPointViewModel(documentContext, cogoCalculation, shapeManager);
                case CogoCurveCalculationMethod.BasePoint:
                    return new ArcBasePointViewModel(documentContext, cogoCalculation, shapeManager);
                case CogoCurveCalculationMethod.Segmentation:
                    return new ArcSegmentationViewModel(documentContext, cogoCalculation, shapeManager);
                default:
                    // Any other method value throws, which propagates out of CreateSettings.
                    throw new System.NotSupportedException();
            }
        }

        private ComputePointsMethodBaseViewModel CreateCOGOIntersectionViewModel(CogoIntersectionParameter parameter, IDocumentContext documentContext)
        {
            // Read once here so all five view models below receive the same shape manager
            // instance.
            var shapeManager = ProjectDisplayManager.ShapeManager;
            var method = parameter.Method;

            var cogoCalculation = new CogoCalculation();
            // Each method maps to the view model that stores that method in its parameter.
            switch (method)
            {
                case CogoIntersectionMethod.BearingAndBearing:
                    return new IntersectionBearingsMethodViewModel(documentContext, cogoCalculation, shapeManager);
                case CogoIntersectionMethod.BearingAndDistance:
                    return new IntersectionDistanceAndBearingViewModel(documentContext, cogoCalculation, shapeManager);
                case CogoIntersectionMethod.Measurements:
                    return new IntersectionTpsObservationsViewModel(documentContext, cogoCalculation, shapeManager);
                case CogoIntersectionMethod.Points:
                    return new IntersectionFourPointsMethodViewModel(documentContext, cogoCalculation, shapeManager);
                case CogoIntersectionMethod.DistanceAndDistance:
                    return new IntersectionDistanceToDistanceMethodViewModel(documentContext, cogoCalculation, shapeManager);
                default:
                    // Method values other than the five listed throw NotSupportedException out of
                    // CreateSettings.
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Uses the same CogoCurveCalculationMethod values as the arc helper, so OffsetPoint,
        /// BasePoint and Segmentation map to the line counterparts of the arc view models.
        /// </summary>
        private ComputePointsMethodBaseViewModel CreateCOGOLineSegmentCalculationViewModel(CogoLineSegmentCalculationParameter parameter, IDocumentContext documentContext)
        {
            var shapeManager = ProjectDisplayManager.ShapeManager;
            var calculationMethod = parameter.Method;
            var cogoCalculation = new CogoCalculation();

            switch (calculationMethod)
            {
                case CogoCurveCalculationMethod.OffsetPoint:
                    return new LineOffsetPointViewModel(documentContext, cogoCalculation, shapeManager);
                case CogoCurveCalculationMethod.BasePoint:
                    return new LineBasePointViewModel(documentContext, cogoCalculation, shapeManager);
                case CogoCurveCalculationMethod.Segmentation:
                    return new LineSegmentationViewModel(documentContext, cogoCalculation, shapeManager);
                default:
                    // Unlisted methods throw, like the arc and intersection helpers.
                    throw new System.NotSupportedException();
            }
        }
    }
}

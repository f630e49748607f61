using System;
using System.Collections.Generic;
using System.Linq;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class FeaturePresenter : EntityPresenter<IFeature>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Sets, for the major contour, where its colour, thickness and line style come from: the
        /// feature itself, its feature set, or the default. A concrete value is copied into the
        /// view model only when the feature sets it itself.
        /// </summary>
        private void PrepareMajorContour(IContour majorContour, SurfaceViewModel surfaceViewModel)
        {
            // The query is a value filled in by the style factory through the ref argument, so it
            // must start at its default.
            var query = default(ShapeStyleQueryResult);
            this.ActiveProject.ShapeStyleFactory.GetShapeStyle(majorContour, out query);

            var shapeStyleQueryInfo = query.StrokeColor;
            // When the colour has no entry of its own, its source is taken from the query's
            // default part.
            var featureStyleSource = shapeStyleQueryInfo == null
                                         ? query.Default.FeatureStyleSource
                                         : shapeStyleQueryInfo.Value.FeatureStyleSource;

            switch (featureStyleSource)
            {
                case FeatureStyleSource.Feature:
                    surfaceViewModel.MajorContourColorValueSource = SelectorValueSource.Specified;
                    surfaceViewModel.SelectedMajorContourColor = query.StrokeColor.Value.FeatureStyle.StrokeColor;
                    break;
                case FeatureStyleSource.FeatureSet:
                    surfaceViewModel.MajorContourColorValueSource = SelectorValueSource.Inherited;
                    break;
                case FeatureStyleSource.Default:
                    surfaceViewModel.MajorContourColorValueSource = SelectorValueSource.Default;
                    break;
                // Any source not listed above is shown as inherited, just like the feature set
                // case.
                default:
                    surfaceViewModel.MajorContourColorValueSource = SelectorValueSource.Inherited;
                    break;
            }

            // Thickness and line style repeat the same steps, each with its own entry and its own
            // fallback to the default source.
            shapeStyleQueryInfo = query.StrokeThickness;
            featureStyleSource = shapeStyleQueryInfo == null
                                     ? query.Default.FeatureStyleSource
                                     : shapeStyleQueryInfo.Value.FeatureStyleSource;

            switch (featureStyleSource)
            {
                case FeatureStyleSource.Feature:
                    surfaceViewModel.MajorContourThicknessValueSource = SelectorValueSource.Specified;
                    surfaceViewModel.SelectedMajorContourThickness = (int)query.StrokeColor.Value.FeatureStyle.StrokeThickness;
                    break;
                case FeatureStyleSource.FeatureSet:
                    surfaceViewModel.MajorContourThicknessValueSource = SelectorValueSource.Inherited;
                    break;
                case FeatureStyleSource.Default:
                    surfaceViewModel.MajorContourThicknessValueSource = SelectorValueSource.Default;
                    break;
                default:
                    surfaceViewModel.MajorContourThicknessValueSource = SelectorValueSource.Inherited;
                    break;
            }

            shapeStyleQueryInfo = query.StrokePattern;
            featureStyleSource = shapeStyleQueryInfo == null
                                     ? query.Default.FeatureStyleSource
                                     : shapeStyleQueryInfo.Value.FeatureStyleSource;

            switch (featureStyleSource)
            {
                case FeatureStyleSource.Feature:
                    surfaceViewModel.MajorContourLineStyleValueSource = SelectorValueSource.Specified;
                    surfaceViewModel.SelectedMajorContourLineStyle = query.StrokeColor.Value.FeatureStyle.StrokePattern;
                    break;
                case FeatureStyleSource.FeatureSet:
                    surfaceViewModel.MajorContourLineStyleValueSource = SelectorValueSource.Inherited;
                    break;
                case FeatureStyleSource.Default:
                    surfaceViewModel.MajorContourLineStyleValueSource = SelectorValueSource.Default;
                    break;
                default:
                    surfaceViewModel.MajorContourLineStyleValueSource = SelectorValueSource.Inherited;
                    break;
            }
        }

        /// <summary>
        /// Does the same for the minor contour and fills the minor contour properties of the view
        /// model.
        /// </summary>
        private void PrepareMinorContour(IContour minorContour, SurfaceViewModel surfaceViewModel)
        {
            var query = default(ShapeStyleQueryResult);
            this.ActiveProject.ShapeStyleFactory.GetShapeStyle(minorContour, out query);

            var shapeStyleQueryInfo = query.StrokeColor;
            var featureStyleSource = shapeStyleQueryInfo == null
                                         ? query.Default.FeatureStyleSource
                                         : shapeStyleQueryInfo.Value.FeatureStyleSource;

            switch (featureStyleSource)
            {
                case FeatureStyleSource.Feature:
                    surfaceViewModel.MinorContourColorValueSource = SelectorValueSource.Specified;
                    surfaceViewModel.SelectedMinorContourColor = query.StrokeColor.Value.FeatureStyle.StrokeColor;
                    break;
                case FeatureStyleSource.FeatureSet:
                    surfaceViewModel.MinorContourColorValueSource = SelectorValueSource.Inherited;
                    break;
                case FeatureStyleSource.Default:
                    surfaceViewModel.MinorContourColorValueSource = SelectorValueSource.Default;
                    break;
                default:
                    surfaceViewModel.MinorContourColorValueSource = SelectorValueSource.Inherited;
                    break;
            }

            shapeStyleQueryInfo = query.StrokeThickness;
            featureStyleSource = shapeStyleQueryInfo == null
                                     ? query.Default.FeatureStyleSource
                                     : shapeStyleQueryInfo.Value.FeatureStyleSource;

            switch (featureStyleSource)
            {
                case FeatureStyleSource.Feature:
                    surfaceViewModel.MinorContourThicknessValueSource = SelectorValueSource.Specified;
                    surfaceViewModel.SelectedMinorContourThickness = (int)query.StrokeColor.Value.FeatureStyle.StrokeThickness;
                    break;
                case FeatureStyleSource.FeatureSet:
                    surfaceViewModel.MinorContourThicknessValueSource = SelectorValueSource.Inherited;
                    break;
                case FeatureStyleSource.Default:
                    surfaceViewModel.MinorContourThicknessValueSource = SelectorValueSource.Default;
                    break;
                default:
                    surfaceViewModel.MinorContourThicknessValueSource = SelectorValueSource.Inherited;
                    break;
            }

            shapeStyleQueryInfo = query.StrokePattern;
            featureStyleSource = shapeStyleQueryInfo == null
                                     ? query.Default.FeatureStyleSource
                                     : shapeStyleQueryInfo.Value.FeatureStyleSource;

            switch (featureStyleSource)
            {
                case FeatureStyleSource.Feature:
                    surfaceViewModel.MinorContourLineStyleValueSource = SelectorValueSource.Specified;
                    surfaceViewModel.SelectedMinorContourLineStyle = query.StrokeColor.Value.FeatureStyle.StrokePattern;
                    break;
                case FeatureStyleSource.FeatureSet:
                    surfaceViewModel.MinorContourLineStyleValueSource = SelectorValueSource.Inherited;
                    break;
                case FeatureStyleSource.Default:
                    surfaceViewModel.MinorContourLineStyleValueSource = SelectorValueSource.Default;
                    break;
                default:
                    surfaceViewModel.MinorContourLineStyleValueSource = SelectorValueSource.Inherited;
                    break;
            }
        }

        /// <summary>
        /// Fills each point's list of codes and picks the one to show as selected.
        /// </summary>
        private void PreparePoints(FeatureEntityViewModel featureEntityViewModel)
        {
            // Surfaces have no point list to prepare here.
            if (featureEntityViewModel is ISurface)
            {
                return;
            }

            // Points are refreshed first, so the loop below works on the current set.
            this.UpdatePoints(featureEntityViewModel);

            // Only technical points whose abstract point is an AbstractPointViewModel are
            // prepared; any others keep whatever codes they had.
            var points = featureEntityViewModel.Points.OfType<ITechnicalPoint>().Select(p => p.AbstractPoint).OfType<AbstractPointViewModel>();
            foreach (var point in points)
            {
                // Every point gets its own freshly sorted list, so the code appended below for one
                // point never shows up in another point's list.
#if OTHER_DOMAIN_VERSION
                point.AvailableCodes = new List<object>(CodeViewModelProvider.Instance.PointCodes.OrderBy(item => item.Id));
#endif

                // A null list and an empty list are treated alike and both show the explicit
                // no-code entry.
                if (point.CodeInstances == null || !point.CodeInstances.Any())
                {
                    point.SelectedCode = CodeInfoViewModel.NoCode;
                    continue;
                }

                // Only the first code instance drives the selection; any further instances are not
                // reflected in the selector.
                var code = point.CodeInstances.First();
                // A match needs both the language and the id, so the same id under another
                // language does not count.
#if OTHER_DOMAIN_VERSION
                point.SelectedCode =
                    CodeViewModelProvider.Instance.PointCodes.FirstOrDefault(
                        item => item.Language == code.Description.Language && item.Id == code.Description.Id);
#endif
                if (point.SelectedCode != null)
                {
                    continue;
                }

                // The point's code is not among the project's point codes, so a view model is
                // built from its name and appended, letting the selector still show the current
                // value instead of an empty choice.
#if OTHER_DOMAIN_VERSION
                var codeViewModel = new CodeInfoViewModel(code.Name);
#endif
#if OTHER_DOMAIN_VERSION
                ((IList<object>)point.AvailableCodes).Add(codeViewModel);
#endif
#if OTHER_DOMAIN_VERSION
                point.SelectedCode = codeViewModel;
#endif
            }
        }

        /// <summary>
        /// Adds a rule to the feature's validation context that covers the surface display
        /// properties below. The message comes from GetValidationMessage, which is called each time
        /// the rule runs.
        /// </summary>
        private void PrepareViewModel()
        {
            var validationTargetPath = new ValidationTargetPath(ObjectPath.Self);
            validationTargetPath.AddProperty("Style");
            validationTargetPath.AddProperty("Shaded");
            validationTargetPath.AddProperty("ColorMap");
            validationTargetPath.AddProperty("ContourLines");
            validationTargetPath.AddProperty("MajorContourStep");
            validationTargetPath.AddProperty("MinorContourStep");

            // The rule is bound to this feature view model, so it only checks these properties on
            // this feature.
#if OTHER_DOMAIN_VERSION
            var validationRuleContainer = new ValidationRuleContainer(
                this.featureViewModel,
                new Func<string>(this.GetValidationMessage),
                new[] { validationTargetPath });
#endif

#if OTHER_DOMAIN_VERSION
            ((ISproutDomainViewModel)this.featureViewModel).BoxingContext.ValidationContext.ValidationRules.Add(validationRuleContainer);
#endif
        }

        /// <summary>
        /// Shows the geoid separation and ellipsoidal height properties only when coordinates are
        /// displayed as geodetic with geoid height, and hides them for every other display mode.
        /// </summary>
        private void RefreshCoordinateProperties(ProjectSettings settings)
        {
            // Without a geoid separation property there is nothing to show or hide, so both
            // properties are left alone.
            if (this.geoidSeparationProperty == null)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            if (settings.Coordinates.Display != CoordinateDisplay.GeodeticWithGeoidHeight)
            {
                ((PropertyGridViewModel)this.Root).SetPropertyVisibility((IEntityPresenter)this, this.geoidSeparationProperty, false);
                ((PropertyGridViewModel)this.Root).SetPropertyVisibility((IEntityPresenter)this, this.ellipsoidalHeightProperty, false);
                return;
            }
#endif

#if OTHER_DOMAIN_VERSION
            ((PropertyGridViewModel)this.Root).SetPropertyVisibility((IEntityPresenter)this, this.geoidSeparationProperty, true);
#endif
#if OTHER_DOMAIN_VERSION
            ((PropertyGridViewModel)this.Root).SetPropertyVisibility((IEntityPresenter)this, this.ellipsoidalHeightProperty, true);
#endif
        }
    }
}

/*
 * Extends the comparison-map view model's validation by keeping every inherited rule and appending
 * one rule per editable property, each pairing that property with its own validator method. The
 * rules come from a lazy iterator, so base rules are yielded first and nothing runs until the
 * sequence is enumerated. The file also declares a private struct that groups overlay shapes,
 * label shapes, a layer and a shape manager.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels;

using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Components.PropertyViewer;
using Alrinor.Sprout.Windows.Controls;
using NLog;
using System.Collections.Generic;
using System.Windows;

internal sealed partial class CreateComparisonMapViewModel : CreateObjectViewModel,
                                                             IHandle<ModelChangedEventArgs>,
                                                             IHandle<EscPressedEventArgs>
{
    /// <summary>
    /// A structure responsible for holding shape information to be depicted in the overlay.
    /// </summary>
    private struct OverlayShapesAndLayer
    {
        /// <summary>
        /// The two lists are reference types, so a copy of this struct shares the same list
        /// instances rather than duplicating their contents.
        /// </summary>
        public List<OverlayShape> overlayShapes;

        public IPredefinedLayer layer;

        public ShapeManager shapeManager;

        public List<LayeredStyledShape> labelShapes;

    }

    /// <summary>
    /// Because this is an iterator, calling it only builds the sequence; the base rules and the
    /// rules below are produced one at a time as the caller enumerates them.
    /// </summary>
    protected override IEnumerable<ValidationRuleContainer> DefineValidationRules()
    {
        foreach (var rule in base.DefineValidationRules())
        {
            yield return rule;
        }

        // Unlike the rules that follow, this one names its property through a lambda expression
        // instead of a nameof string.
        yield return ValidationRuleContainer.Simple(this, () => SelectedComparisonMapViewModelName, ValidateName);
        yield return ValidationRuleContainer.Simple(this, nameof(CreateComparisonMapViewModel.ReferenceStation), ValidateReferenceStation);
        yield return ValidationRuleContainer.Simple(this, nameof(CreateComparisonMapViewModel.MeasuredStation), ValidateMeasuredStation);
        yield return ValidationRuleContainer.Simple(this, nameof(CreateComparisonMapViewModel.MaxCutTolerance), ValidateMaxCutTolerance);
        yield return ValidationRuleContainer.Simple(this, nameof(CreateComparisonMapViewModel.MaxFillTolerance), ValidateMaxFillTolerance);
        yield return ValidationRuleContainer.Simple(this, nameof(CreateComparisonMapViewModel.MinContourLength), ValidateMinContourLength);
        yield return ValidationRuleContainer.Simple(this, nameof(CreateComparisonMapViewModel.HorizontalPlanePoint), ValidateHorizontalPlanePoint);
        yield return ValidationRuleContainer.Simple(this, nameof(CreateComparisonMapViewModel.PlaneFirstPoint), ValidatePlaneFirstPoint);
        yield return ValidationRuleContainer.Simple(this, nameof(CreateComparisonMapViewModel.PlaneSecondPoint), ValidatePlaneSecondPoint);
        yield return ValidationRuleContainer.Simple(this, nameof(CreateComparisonMapViewModel.PlaneThirdPoint), ValidatePlaneThirdPoint);
    }
}

using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public sealed partial class HorizontalAlignmentSegmentGridViewModel : ValidatingGridViewModel, IValidationRuleProvider, ISelectionExtensionProvider, IHorizontalInfrastructureData
    {
        #region Validation

        /// <summary>
        /// Registers one rule per editable grid column, pairing each property with its own
        /// validator. Each rule checks only its own property's value.
        /// </summary>
        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(this, () => StartChainage, ValidateStartChainage);
            yield return ValidationRuleContainer.Simple(this, () => StartFirstValue, ValidateStartFirstValue);
            yield return ValidationRuleContainer.Simple(this, () => StartSecondValue, ValidateStartSecondValue);
            yield return ValidationRuleContainer.Simple(this, () => Length, ValidateLength);
            yield return ValidationRuleContainer.Simple(this, () => DirectionKind, ValidateDirection);
            yield return ValidationRuleContainer.Simple(this, () => Radius, ValidateRadius);
            yield return ValidationRuleContainer.Simple(this, () => RadiusIn, ValidateRadiusIn);
            yield return ValidationRuleContainer.Simple(this, () => RadiusOut, ValidateRadiusOut);
            yield return ValidationRuleContainer.Simple(this, () => DeltaAzimuth, ValidateDeltaAzimuth);
            yield return ValidationRuleContainer.Simple(this, () => CenterPointFirstValue, ValidateCenterPointFirstValue);
            yield return ValidationRuleContainer.Simple(this, () => CenterPointSecondValue, ValidateCenterPointSecondValue);
            yield return ValidationRuleContainer.Simple(this, () => Parameter, ValidateParameter);
            yield return ValidationRuleContainer.Simple(this, () => EndChainage, ValidateEndChainage);
            yield return ValidationRuleContainer.Simple(this, () => EndFirstValue, ValidateEndFirstValue);
            yield return ValidationRuleContainer.Simple(this, () => EndSecondValue, ValidateEndSecondValue);
#if OTHER_DOMAIN_VERSION
            foreach (var rule in GetChainageDifferenceValidationRules())
            {
                yield return rule;
            }
#endif
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Builds a reference to a segment of a standalone alignment by its position in the
        /// horizontal segment list. The path is kept as an expression, so the segment is reached
        /// again through the alignment each time rather than held directly. The cast requires that
        /// Alignment is an Alignment instance.
        /// </summary>
        private IObjectReference BuildAlignmentReference(int index)
        {
            var infrastructure = (Alignment)Alignment;
            return Alrinor.Sprout.Model.ObjectReference.Create(infrastructure, item => item.Horizontal.Segments[index]);
        }
        
        /// <summary>
        /// Builds a reference to a segment of one alignment inside a road. The path goes through
        /// IndexAlignment and the segment index, so both positions must stay valid for the
        /// reference to resolve. The cast requires that Road is a Road instance.
        /// </summary>
        private IObjectReference BuildRoadReference(int index)
        {
            var infrastructure = (Road)Road;
            // IndexAlignment is read inside the expression, not copied here, so the reference
            // follows its current value.
            return Alrinor.Sprout.Model.ObjectReference.Create(infrastructure, item => item.Alignments[IndexAlignment].Horizontal.Segments[index]);
        }

        #endregion
    }
}

/*
 * Validation for the transformation result wizard page. String validators return a message on
 * failure and an empty string otherwise, and ValidationRules ties them to their properties. Enum
 * predicates match list entries against the stored selections. GetHeightScaleDeterminationKind
 * supplies height scale labels that depend on the selected transformation method.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    public partial class WizardPageTransformationResultViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Null or empty names, names failing the uniqueness check, and names equal to the
        /// localized "none" value all get the same message; any other name yields an empty string.
        /// </summary>
        private string ValidateCoordinateSystemName()
        {
            if (string.IsNullOrEmpty(CoordinateSystemName))
            {
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }
            if (!IsCoordinateSystemNameUnique())
            {
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }
            // The comparison is exact and case-sensitive, so the "none" text in different casing
            // passes this check.
            return string.Equals(CoordinateSystemName, Resources.Wizard_Transformation_Settings_NoneValue) ? Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists : string.Empty;
        }

        /// <summary>
        /// Returns true only for the entry whose value equals the current grid scale selection; the
        /// three predicates below do the same against their own selection fields.
        /// </summary>
        private bool ValidateGridScaleDeterminationKind(EnumValue e)
        {
            return (ScaleDeterminationKind)e.Value == selectedGridScaleDeterminationKind;
        }

        private bool ValidateHeightScaleDeterminationKind(EnumValue e)
        {
            return (ScaleDeterminationKind)e.Value == selectedHeightScaleDeterminationKind;
        }

        private bool ValidateRotationDeterminationKind(EnumValue e)
        {
            return (RotationDeterminationKind)e.Value == selectedRotationDeterminationKind;
        }

        private bool ValidateScaleDeterminationKind(EnumValue e)
        {
            return (ScaleDeterminationKind)e.Value == selectedScaleDeterminationKind;
        }

        private string ValidateTransformationParams()
        {
            // The message depends only on the flag isValidTransformationDetermination, not on the
            // contents of TransformationParamViewModel.
            return !isValidTransformationDetermination ? Resources.Wizard_Transformation_Results_InvalidTransformation : string.Empty;
        }

        private string GetHeightScaleDeterminationKind(object o)
        {
            switch ((ScaleDeterminationKind)o)
            {
                case ScaleDeterminationKind.UserEntered:
                    // Every method other than OneStep gets the two-step text, so a method such as
                    // TwoStep selects the TwoStep resource.
                    return selectedTransformationMethod != TransformationMethod.OneStep
					    ? Resources.Wizard_Transformation_TwoStep_HeightScaleDeterminationKind_UserEntered
						: Resources.Wizard_Transformation_OneStep_HeightScaleDeterminationKind_UserEntered;
                case ScaleDeterminationKind.KnownPoint:
                    return selectedTransformationMethod != TransformationMethod.OneStep
						? Resources.Wizard_Transformation_TwoStep_HeightScaleDeterminationKind_KnownPoint
						: Resources.Wizard_Transformation_OneStep_HeightScaleDeterminationKind_KnownPoint;
                case ScaleDeterminationKind.KnownHeight:
                    return selectedTransformationMethod != TransformationMethod.OneStep
                        ? Resources.Wizard_Transformation_TwoStep_HeightScaleDeterminationKind_KnownHeight
                        : Resources.Wizard_Transformation_OneStep_HeightScaleDeterminationKind_KnownHeight;
                // Kinds without a case here yield an empty label rather than an exception.
                default:
                    return string.Empty;
            }
        }

        private bool IsCoordinateSystemNameUnique(string l)
        {
            // Compares under invariant culture ignoring case, so "Grid" against a name of "GRID"
            // returns true, and two null strings also count as equal.
            return StringComparer.InvariantCultureIgnoreCase.Equals(l, CoordinateSystemName);
        }

        /// <summary>
        /// Built by an iterator, so each enumeration creates fresh containers, each pairing this
        /// view model, a property expression and the validator for that property.
        /// </summary>
        public IEnumerable<ValidationRuleContainer> ValidationRules
        {
            get
            {
                yield return ValidationRuleContainer.Simple<string>(this, 
                    () => CoordinateSystemName, 
                    ValidateCoordinateSystemName);
                yield return ValidationRuleContainer.Simple<TransformationParamViewModel>(this,
                    () => TransformationParamViewModel,
                    ValidateTransformationParams);
            }
        }
    }
}

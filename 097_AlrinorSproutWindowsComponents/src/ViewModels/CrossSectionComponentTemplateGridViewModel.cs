/*
 * Presents one cross-section component template as an editable grid row with a validated Material
 * cell. Writing Material sets both the template's material and its name, raises property and error
 * notifications, and leaves IsValidating set while the row still has errors. GetValidationRules
 * exposes ValidateMaterial as the only rule for Material. That rule rejects blank input first,
 * then defers to the optional ElligibleMaterialValidator supplied from outside.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Dom.Infrastructure;    
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Properties;
    using Alrinor.Sprout.Windows.Styles;

    #endregion

    public sealed class CrossSectionComponentTemplateGridViewModel : ValidatingGridViewModel, IValidationRuleProvider
    {
        #region Fields

        private readonly FastLazy<IObjectReference> objectReference;
        private bool isEditable;

        #endregion

        #region Constructors

        /// <summary>
        /// A row for editing one component template; it has no object reference of its own.
        /// </summary>
        public CrossSectionComponentTemplateGridViewModel(DomainItemViewModelContext context, ICrossSectionComponentTemplate crossSectionComponentTemplate)
            : base(context, (IDomainObject)crossSectionComponentTemplate)
        {
            // The template was cast to IDomainObject for the base constructor, so a template that
            // does not implement that interface throws InvalidCastException; new rows start
            // editable.
            CrossSectionComponentTemplate = crossSectionComponentTemplate;
            isEditable = true;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Cross Section Component Template          
        /// </summary>
        public ICrossSectionComponentTemplate CrossSectionComponentTemplate { get; }

        /// <summary>
        /// Cross Section Template 
        /// </summary>
        public ICrossSectionTemplate CrossSectionTemplate { get; }

        /// <summary>
        /// Material Selection Validator  
        /// </summary>
        public Func<CrossSectionComponentTemplateGridViewModel, bool> ElligibleMaterialValidator { get; set; }

        /// <summary>
        /// Return ERef property         
        /// </summary>
        public override IObjectReference ERef
        {
            get
            {
                // Returns null when the field is unset; otherwise returns the Value of the lazy
                // holder.
                return objectReference == null ? null : objectReference.Value;
            }
        }

        /// <summary>
        /// Index of the cross section component template       
        /// </summary>
        public int IndexCrossSectionComponentTemplate { get; }

        /// <summary>
        /// Get or set property IsEditable.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return isEditable;
            }

            set
            {
                // Notification fires only on an actual change, so assigning the same value again
                // raises nothing.
                if (isEditable != value)
                {
                    isEditable = value;
                    NotifyOfPropertyChange("IsEditable");
                }
            }
        }

        public string Material
        {
            get
            {
                return (string)CrossSectionComponentTemplate.Material;
            }

            set
            {
                // Unchanged input (ordinal comparison, null equal to null) returns before any flag
                // or notification changes.
                if (string.Equals(value, (string)CrossSectionComponentTemplate.Material))
                    return;

                IsValidating = true;
                CrossSectionComponentTemplate.Material = value;
                // Name is overwritten with the material, so after an edit through this setter the
                // name mirrors the material.
                CrossSectionComponentTemplate.Name = value;

                NotifyOfPropertyChange(nameof(Material));
                NotifyOfErrorChange(nameof(Material));

                // IsValidating is cleared only when the new value passes. If the user enters a
                // blank material, the flag stays true until a valid value is entered.
                if (!this.HasErrors)
                {
                    IsValidating = false;
                }
            }
        }

        /// <summary>
        /// Root Entity
        /// </summary>
        public override IEntity Root => (IEntity)this.CrossSectionTemplate;

        /// <summary>
        /// Side of Alignment
        /// </summary>
        public SideOfAlignment SideOfAlignment { get; }

        /// <summary>
        /// Side of Alignment Position
        /// </summary>
        public int SideOfAlignmentPosition { get; }

        #endregion

        #region Public Methods and Operators

        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // This single rule ties the Material property to ValidateMaterial.
            yield return ValidationRuleContainer.Simple(this, () => Material, ValidateMaterial);
        }

        /// <summary>
        /// Validate the Material created by user
        /// </summary>
        /// <returns>Type String</returns>
        private string ValidateMaterial()
        {
            // Whitespace-only input such as "  " fails here, before any external validator is
            // consulted.
            if (string.IsNullOrWhiteSpace(Material))
            {
                return Resources.Value_must_not_be_empty;
            }

            // With no validator assigned, any non-blank material is accepted; an empty string
            // signals no error.
            if (ElligibleMaterialValidator == null)
            {
                return string.Empty;
            }

            // The validator receives this row and returns false to reject its material.
            return !ElligibleMaterialValidator(this) ? Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists : string.Empty;
        }

        #endregion
    }
}

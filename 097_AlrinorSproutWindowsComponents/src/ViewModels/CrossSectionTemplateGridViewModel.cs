using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{   
    /// <summary>
    /// Represents a grid row for a cross section template.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExecessiveClassCoupling")]
    public sealed class CrossSectionTemplateGridViewModel : DomainItemViewModel
    {
        public CrossSectionTemplateGridViewModel(DomainItemViewModelContext context, ICrossSectionTemplate crossSectionTemplate)
            : base(context, (IDomainObject)crossSectionTemplate)
        {
            SetCrossSectionTemplate(crossSectionTemplate);
        }

        public CrossSectionTemplateGridViewModel(DomainItemViewModelContext context, ICrossSectionTemplate crossSectionTemplate, string name, string toolTip, string imageKey)
            : base(context, (IDomainObject)crossSectionTemplate, name, toolTip, imageKey)
        {
            SetCrossSectionTemplate(crossSectionTemplate);
        }

        /// <summary>
        /// Gets the <see cref="CrossSectionTemplate"/> value.
        /// </summary>
        public ICrossSectionTemplate CrossSectionTemplate { get; private set; }

        /// <summary>
        /// Gets the <see cref="CrossSectionTemplateName"/> value.
        /// </summary>
        public string CrossSectionTemplateName { get; private set; }

        /// <summary>
        /// Replaces the cross section template with its modified version.
        /// </summary>
        public void UpdateCrossSectionTemplate(CrossSectionTemplate modifiedCrossSectionTemplate, EntityRepresentation entityRepresentation)
        {
            ReplaceDomainObject(modifiedCrossSectionTemplate, entityRepresentation);
        }

        /// <summary>
        /// Takes over the replaced domain object.
        /// </summary>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The template and its name are taken over before the base class runs, so anything it
            // triggers reads the new values.
            SetCrossSectionTemplate((ICrossSectionTemplate)newObject);

            base.OnReplaceDomainObject(oldObject, newObject);
        }

        /// <summary>
        /// Resets the derived values.
        /// </summary>
        private void Reset()
        {
            // Clearing the name first keeps a stale name from surviving if taking over the new
            // template stops early.
            CrossSectionTemplateName = string.Empty;
        }

        /// <summary>
        /// Sets the cross section template and its name.
        /// </summary>
        private void SetCrossSectionTemplate(ICrossSectionTemplate newCrossSectionTemplate)
        {
            if (newCrossSectionTemplate == null)
            {
                // A null template is rejected here, so the later null check never returns.
                throw new ArgumentNullException("newEntity");
            }

            Reset();

            CrossSectionTemplate = newCrossSectionTemplate;

            if (CrossSectionTemplate == null)
            {
                return;
            }

            // The name is copied once, so it reflects the template only as of the latest
            // replacement and raises no change notification itself.
            CrossSectionTemplateName = CrossSectionTemplate.Name;
        }
    }
}

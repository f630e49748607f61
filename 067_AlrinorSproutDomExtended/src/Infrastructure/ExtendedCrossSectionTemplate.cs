/*
 * Wraps a cross-section template to check that its name is non-empty and unique, ignoring case,
 * among the other templates in the perspective's query cache. The set of other names is built on
 * first use and then reused, so later additions or renames are not seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Extended.Infrastructure
{
    public sealed class ExtendedCrossSectionTemplate : ExtendedDomainObject, IValidationRuleProvider
    {
        private readonly ICrossSectionTemplate crossSectionTemplate;
        private readonly Lazy<HashSet<string>> existingCrossSectionTemplateNames;

        public ExtendedCrossSectionTemplate(ICrossSectionTemplate crossSectionTemplate, IPerspective perspective) : base(perspective)
        {
            this.crossSectionTemplate = crossSectionTemplate ?? throw new ArgumentNullException(nameof(crossSectionTemplate));
            // The wrapped template itself is left out via IsIdentical, so its own name never
            // counts as a clash; another template named "road a" would still clash with "Road A".
            existingCrossSectionTemplateNames = new Lazy<HashSet<string>>(() => ((IEnumerable<CrossSectionTemplate>)Perspective.QueryCache.CrossSectionTemplates).Where(a => !this.crossSectionTemplate.IsIdentical(a)).Select(a => a.Name).ToHashSet(StringComparer.InvariantCultureIgnoreCase));
            TrySetValidationAggregator(this.crossSectionTemplate);
        }

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            // The rule targets the wrapped template's Name property, so errors attach to that
            // field.
            var validationTargetPath = new ValidationTargetPath(ObjectPath.Create<ExtendedCrossSectionTemplate, ICrossSectionTemplate>(x => x.crossSectionTemplate));
            validationTargetPath.AddProperty(nameof(crossSectionTemplate.Name));
            yield return new ValidationRuleContainer(this, ValidateName, validationTargetPath);
        }

        private bool IsNameUnique()
        {
            // Without a query cache there is nothing to compare against, so the name passes.
            if (Perspective?.QueryCache == null || existingCrossSectionTemplateNames == null)
            {
                return true;
            }

            return !existingCrossSectionTemplateNames.Value.Contains(crossSectionTemplate.Name);
        }

        private string ValidateName()
        {
            // Returns the tooltip text on failure and an empty string when valid.
            return string.IsNullOrEmpty(crossSectionTemplate.Name) || !IsNameUnique() ? Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists : string.Empty;
        }
    }
}

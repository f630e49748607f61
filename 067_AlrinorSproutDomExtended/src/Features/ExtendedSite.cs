/*
 * Validates that a site's FeatureId is non-empty and, ignoring case, differs from the FeatureId of
 * every other site in the perspective's query cache. The other sites' ids are collected into a
 * hash set on first validation. InitializeExistingSites replaces that lazy set, so the next check
 * rebuilds it from the current cache. The provider yields a single rule that binds ValidateName to
 * the site's feature-id field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Extended.Features
{
    public sealed class ExtendedSite : ExtendedDomainObject, IValidationRuleProvider
    {
        private readonly ISite site;
        private Lazy<HashSet<string>> existingSiteNames;

        public ExtendedSite(ISite site, IPerspective perspective) : base(perspective)
        {
            this.site = site ?? throw new ArgumentNullException(nameof(site));
            InitializeExistingSites();
            TrySetValidationAggregator(this.site);
        }

        public void InitializeExistingSites()
        {
            // IsIdentical excludes this site so that its own id never counts as a duplicate; the
            // invariant-culture, case-insensitive comparer makes "Site1" and "SITE1" collide.
            existingSiteNames =
                new Lazy<HashSet<string>>(() => Perspective.QueryCache.Sites.Where(a => !site.IsIdentical(a))
                               .Select(a => a.FeatureId).ToHashSet(StringComparer.InvariantCultureIgnoreCase));
        }

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            var targetPath = new ValidationTargetPath(ObjectPath.Create<ExtendedSite, ISite>(a => a.site));
            targetPath.AddProperty(Resources.Field_FeatureId);
            yield return new ValidationRuleContainer(this, ValidateName, targetPath);
        }

        private bool IsNameUnique()
        {
            var c = Perspective?.QueryCache;
            // With no query cache or no collected set, the name is treated as unique.
            return c != null && existingSiteNames != null ? !existingSiteNames.Value.Contains(site.FeatureId) : true;
        }
        private string ValidateName()
        {
            // An empty string means the rule passes; otherwise the tooltip message is returned.
            return string.IsNullOrEmpty(site.FeatureId) || !IsNameUnique()
                           ? Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists
                           : string.Empty;
        }
    }
}

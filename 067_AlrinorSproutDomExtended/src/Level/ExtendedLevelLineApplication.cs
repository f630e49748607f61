/*
 * Wraps a level line application for a perspective and supplies one validation rule: its LineId
 * must be non-empty and must not match, ignoring case, the LineId of any other level line
 * application in the perspective's query cache. The set of other names is built lazily on the
 * first uniqueness check and then kept, so later changes to the cache are not seen.
 * GetValidationRules binds ValidateName to the LineId property path. ValidateName returns an empty
 * string when the name is valid and a resource message otherwise.
 */
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Extended.Level
{
    public sealed class ExtendedLevelLineApplication : ExtendedDomainObject, IValidationRuleProvider
    {
        private readonly Lazy<HashSet<string>> existingLevelLineApplicationNames;
        private readonly ILevelLineApplication levelLineApplication;

        public ExtendedLevelLineApplication(ILevelLineApplication levelLineApplication, IPerspective perspective)
            : base(perspective)
        {
            this.levelLineApplication = levelLineApplication ?? throw new ArgumentNullException(nameof(levelLineApplication));

            // IsIdentical excludes the wrapped application itself, so it never clashes with its
            // own name. For example, if the others hold "L1" and "l2", a LineId of "l1" is found
            // because comparison ignores case.
            existingLevelLineApplicationNames = new Lazy<HashSet<string>>(() => Perspective.QueryCache.LevelLineApplications.Where(a => !levelLineApplication.IsIdentical(a)).Select(a => a.LineId).ToHashSet(StringComparer.InvariantCultureIgnoreCase));
   
            TrySetValidationAggregator(this.levelLineApplication);
        }

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            // The path starts at the wrapped application, and the next line extends it to LineId,
            // so a failure is reported against that property.
            var levelLineApplicationPath = new ValidationTargetPath(ObjectPath.Create((ExtendedLevelLineApplication a) => a.levelLineApplication));
            levelLineApplicationPath.AddProperty(nameof(ILevelLineApplication.LineId));

            var levelLineApplicationNameRule = new ValidationRuleContainer(this, ValidateName, levelLineApplicationPath);

            yield return levelLineApplicationNameRule;
        }

        private Boolean IsNameUnique()
        {
            // With no query cache there is nothing to compare against, so the name counts as
            // unique. This also keeps the lazy factory, which reads QueryCache, from running.
            if (Perspective?.QueryCache is null)
                return true;

            if (existingLevelLineApplicationNames is null)
                return true;

            return !existingLevelLineApplicationNames.Value.Contains(levelLineApplication.LineId);
        }

        private String ValidateName()
        {
            // A null or empty LineId short-circuits before the set lookup, and both faults share
            // one message.
            if (String.IsNullOrEmpty(levelLineApplication.LineId) || !IsNameUnique())
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            return String.Empty;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.CoordinateSystems;

namespace Alrinor.Sprout.Dom.Extended.CoordinateSystems
{
    /// <summary>
    /// Extended representation of a road element.
    /// </summary>
    public sealed class ExtendedRoadElement : ExtendedDomainObject, IValidationRuleProvider
    {
        #region Fields

        /// <summary>
        /// Names of every other road element across all roads, compared case-insensitively and
        /// built on first use, so later renames elsewhere are not seen by this instance.
        /// </summary>
        private readonly Lazy<HashSet<String>> existingRoadElementNames;
        private readonly IRoadElement roadElement;

        #endregion

        #region Properties
        #endregion

        #region Constructor

        /// <summary>
        /// Create a new instance of the <see cref="ExtendedRoadElement"/> class.
        /// </summary>
        /// <param name="roadElement">The underlying building block that holds the information of the <see cref="ExtendedRoadElement"/>.</param>
        /// <param name="perspective">The containing perspective for accessing the data storage and environment.</param>
        public ExtendedRoadElement(IRoadElement roadElement, IPerspective perspective)
            : base(perspective)
        {
            if (roadElement == null)
            {
                throw new ArgumentNullException("roadElement");
            }

            this.roadElement = roadElement;
            // The element itself is skipped by identity, not by name, so its own current name
            // never counts as a clash, while two other elements sharing a name still do.
            this.existingRoadElementNames = new Lazy<HashSet<String>>(() =>
                {
                    var existingNames = new HashSet<String>(StringComparer.InvariantCultureIgnoreCase);
                    foreach (var r in Perspective.QueryCache.Roads)
                    {
                        // Null names of other elements are added as well; this has no effect on
                        // the check because an empty or null name is rejected before lookup.
                        existingNames.AddRange(r.RoadElements.Where(re => !re.IsIdentical(this.roadElement)).Select(a => a.Name));
                    }
                    return existingNames;
                });

            // Inject the ValidationAggregator if we implement IValidatable
            this.TrySetValidationAggregator(this.roadElement);
        }

        /// <summary>
        /// Returns an enumeration of validation rules (return error messages) including target path of the validation rules.
        /// If the method is called multiple times it should return the same <see cref="ValidationRuleContainer"/> instances as result.
        /// </summary>
        /// <returns>Enumerable that returns container with exactly one rule.</returns>
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            // The rule targets the wrapped road element, so a failing name is reported against
            // that object rather than this wrapper.
            var targetPath = new ValidationTargetPath(ObjectPath.Create<ExtendedRoadElement, IRoadElement>(a => a.roadElement));
            targetPath.AddProperty(nameof(IRoadElement.Name));

            yield return new ValidationRuleContainer(
                this,
                this.ValidateName, 
                targetPath);
        }

        #endregion

        /// <summary>
        /// Checks that the name is unique.
        /// </summary>
        private bool IsNameUnique()
        {
            // Without a perspective or query cache the roads cannot be listed, so the name is
            // treated as unique instead of failing the check.
            var queryCache = this.Perspective?.QueryCache;
            if (queryCache == null)
            {
                return true;
            }

            if (this.existingRoadElementNames == null)
            {
                return true;
            }

            // Evaluating the set here is what runs the query over all roads; the first call pays
            // that cost and later calls reuse the snapshot.
            return !this.existingRoadElementNames.Value.Contains(this.roadElement.Name);
        }

        /// <summary>
        /// Returns the validation message.
        /// </summary>
        /// <returns>Validation message or string.Empty if the road element is valid.</returns>
        private String ValidateName()
        {
            // Empty and duplicate names share one message, so the order of these two checks does
            // not change what the user sees.
            if (String.IsNullOrEmpty(this.roadElement.Name))
            {
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            if (!this.IsNameUnique())
            {
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            // An empty string signals a valid name to the validation rule container.
            return String.Empty;
        }
    }
}

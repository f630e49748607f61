using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Extended.CoordinateSystems
{
    /// <summary>
    /// Wraps <see cref="IProjection" />
    /// </summary>
    public sealed class ExtendedProjection : ExtendedDomainObject, IValidationRuleProvider
    {
        private readonly IProjection projection;
        private readonly Lazy<HashSet<string>> existingProjectionNames;

        /// <summary>
        /// Constructs an instance of <see cref="ExtendedProjection" />.
        /// </summary>
        /// <param name="projection">The projection.</param>
        /// <param name="perspective">The perspective.</param>
        /// <exception cref="ArgumentNullException">
        /// projection
        /// </exception>
        public ExtendedProjection(IProjection projection, IPerspective perspective) : base(perspective)
        {
            this.projection = projection ?? throw new ArgumentNullException(nameof(projection));
            // The name set is built on first use and then reused, so renames made after that are
            // not seen. The projection itself is excluded, or its own name would always count as a
            // duplicate. Names are compared ignoring case under the invariant culture.
            this.existingProjectionNames = new Lazy<HashSet<string>>(() => this.Perspective.QueryCache.Projections
                .Where(p => !this.projection.IsIdentical(p))
                .Select(p => p.Name)
                .ToHashSet(StringComparer.InvariantCultureIgnoreCase));
            this.TrySetValidationAggregator(this.projection);
        }

        /// <inheritdoc />
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            ValidationTargetPath validationTargetPath = new ValidationTargetPath(
                ObjectPath.Create<ExtendedProjection, IProjection>(p => p.projection));
            validationTargetPath.AddProperty(nameof(IProjection.Name));

            // The rule is evaluated lazily through the delegate, so each run reads the current
            // name.
            yield return new ValidationRuleContainer(
                this,
                () => this.ValidateName(),
                validationTargetPath);
        }

        /// <summary>
        /// Checks if the name of the coordinate system is unique. If no perspective is set, this validation always returns true.
        /// </summary>
        /// <returns>True if unique, otherwise false.</returns>
        private bool IsNameUnique() => this.Perspective?.QueryCache == null || !this.existingProjectionNames.Value.Contains(this.projection.Name);

        /// <summary>
        /// Validates the name of the the coordinate system. If no perspective is set, this validation always returns an empty string.
        /// </summary>
        /// <returns>An error string, otherwise empty.</returns>
        private string ValidateName()
        {
            // Null and empty names both fail with the same message as the other two checks.
            if (string.IsNullOrEmpty(this.projection.Name))
            {
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }
            // This comparison is ordinal and case-sensitive, unlike the uniqueness check, so
            // "none" in another case passes here.
            if (string.Equals(Resources.None, this.projection.Name))
            {
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }
            // An empty string means the name is valid; any other result is shown as the tooltip.
            return this.IsNameUnique() ? string.Empty : Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
        }
    }
}

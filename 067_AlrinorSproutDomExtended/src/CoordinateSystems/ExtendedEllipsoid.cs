/*
 * Wraps an ellipsoid for a perspective and supplies one validation rule that rejects its name when
 * it is empty, equals the None resource text, or is already used by another ellipsoid in the
 * perspective's query cache, ignoring case. The set of other names is built lazily, on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Extended.Properties;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Dom.Extended.CoordinateSystems
{
	public sealed class ExtendedEllipsoid : ExtendedDomainObject, IValidationRuleProvider
	{
		private readonly IEllipsoid ellipsoid;

		private readonly Lazy<HashSet<string>> existingEllipsoidNames;

		public ExtendedEllipsoid(IEllipsoid ellipsoid, IPerspective perspective)
			: base(perspective)
		{
			this.ellipsoid = ellipsoid ?? throw new ArgumentNullException("ellipsoid");
			// Built once on first Value access, so later cache changes are not seen. The wrapped
			// ellipsoid is excluded by identity rather than by name, so keeping its own name
			// passes.
			existingEllipsoidNames = new Lazy<HashSet<string>>(() => (from a in Perspective.QueryCache.Ellipsoids
				where !Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical((Alrinor.Sprout.Model.IMetadataProvider)(object)this.ellipsoid, (Alrinor.Sprout.Model.IMetadataProvider)(object)a)
				select a.Name).ToHashSet<string>((IEqualityComparer<string>)StringComparer.InvariantCultureIgnoreCase));
			TrySetValidationAggregator(this.ellipsoid);
		}

		IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
		{
			// The path targets the wrapped ellipsoid's Name property, so errors attach to that
			// field.
			ValidationTargetPath target = new ValidationTargetPath(ObjectPath.Create<ExtendedEllipsoid, IEllipsoid>((Expression<Func<ExtendedEllipsoid, IEllipsoid>>)((ExtendedEllipsoid o) => o.ellipsoid)));
			target.AddProperty("Name");
			yield return new ValidationRuleContainer(this, ValidateName, target);
		}

		private bool IsNameUnique()
		{
			IPerspective perspective = Perspective;
			QueryCache obj = ((perspective != null) ? perspective.QueryCache : null);
			// With no query cache there is nothing to compare against, so the name counts as
			// unique.
			if (obj == null)
			{
				return true;
			}
			if (existingEllipsoidNames == null)
			{
				return true;
			}
			return !existingEllipsoidNames.Value.Contains((string)ellipsoid.Name);
		}

		private string ValidateName()
		{
			if (string.IsNullOrEmpty(((IEllipsoid)ellipsoid).Name) || !IsNameUnique())
			{
				return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
			}
			// Ordinal, case-sensitive comparison, so a differently cased form of the None text
			// passes.
			if (string.Equals(Resources.None, ((IEllipsoid)ellipsoid).Name))
			{
				return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
			}
			// An empty message means the name is valid.
			return string.Empty;
		}
	}
}

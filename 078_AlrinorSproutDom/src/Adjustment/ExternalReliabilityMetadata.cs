// ReSharper disable DoNotCallOverridableMethodsInConstructor

using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class ExternalReliabilityMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		private static EqualsBuilder<IExternalReliability> EqualsBuilder;

		static ExternalReliabilityMetadata()
		{
			var builder = new EqualsBuilder<IExternalReliability>()
				.Include(x => x.ReasonX)
				.Include(x => x.ReasonSourceX)
				.Include(x => x.ReasonTargetX)
				.Include(x => x.ReasonY)
				.Include(x => x.ReasonSourceY)
				.Include(x => x.ReasonTargetY)
				.Include(x => x.ReasonZ)
				.Include(x => x.ReasonSourceZ)
				.Include(x => x.ReasonTargetZ);
			EqualsBuilder = builder.Compile();
		}

		/// <inheritdoc />
		public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

		/// <inheritdoc />
		public override Type DomType => typeof(ExternalReliability);

		/// <inheritdoc />
		public override Type InterfaceType => typeof(IExternalReliability);

		public static bool AreEqual(IExternalReliability a, IExternalReliability b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		/// <inheritdoc />
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IExternalReliability, b as IExternalReliability);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>
			{
				{ "PermissibleShift", new PropertyMetadata<IExternalReliability, double>("PermissibleShift", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
				{ "ReasonX", new PropertyMetadata<IExternalReliability, ExternalReliabilityReason>("ReasonX", null, CheckedConstraints<ExternalReliabilityReason>.Empty, EnforcedConstraints<ExternalReliabilityReason>.Empty, false) },
				{ "ReasonSourceX", new PropertyMetadata<IExternalReliability, string>("ReasonSourceX", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
				{ "ReasonTargetX", new PropertyMetadata<IExternalReliability, string>("ReasonTargetX", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
				{ "PermissibleShiftY", new PropertyMetadata<IExternalReliability, double>("PermissibleShiftY", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
				{ "ReasonY", new PropertyMetadata<IExternalReliability, ExternalReliabilityReason>("ReasonY", null, CheckedConstraints<ExternalReliabilityReason>.Empty, EnforcedConstraints<ExternalReliabilityReason>.Empty, false) },
				{ "ReasonSourceY", new PropertyMetadata<IExternalReliability, string>("ReasonSourceY", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
				{ "ReasonTargetY", new PropertyMetadata<IExternalReliability, string>("ReasonTargetY", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
				{ "PermissibleShiftZ", new PropertyMetadata<IExternalReliability, double>("PermissibleShiftZ", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
				{ "ReasonZ", new PropertyMetadata<IExternalReliability, ExternalReliabilityReason>("ReasonZ", null, CheckedConstraints<ExternalReliabilityReason>.Empty, EnforcedConstraints<ExternalReliabilityReason>.Empty, false) },
				{ "ReasonSourceZ", new PropertyMetadata<IExternalReliability, string>("ReasonSourceZ", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
				{ "ReasonTargetZ", new PropertyMetadata<IExternalReliability, string>("ReasonTargetZ", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }
			};
		}
	}
}

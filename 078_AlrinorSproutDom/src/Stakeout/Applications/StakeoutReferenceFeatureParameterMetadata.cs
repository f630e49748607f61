using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Numerics;
using System.Xml.Schema;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
	/// <summary>
	/// Metadata for the definition of <see cref="IStakeoutReferenceFeatureParameter"/>.
	/// </summary>
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed partial class StakeoutReferenceFeatureParameterMetadata : MetadataObject
	{
		[SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Field is private.")]
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

		[SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Field is private.")]
		private static readonly EqualsBuilder<IStakeoutReferenceFeatureParameter> EqualsBuilder;

		static StakeoutReferenceFeatureParameterMetadata()
		{
			var parameterExpr = Expression.Parameter(typeof(IStakeoutReferenceFeatureParameter), "arg");

			EqualsBuilder = new EqualsBuilder<IStakeoutReferenceFeatureParameter>()
				.Include(Expression.Lambda<Func<IStakeoutReferenceFeatureParameter, Alrinor.Sprout.Dom.Features.IFeature>>(
				  Expression.Property(parameterExpr, typeof(IStakeoutReferenceFeatureParameter).GetMethod("get_ReferenceFeature", new Type[] { })),
				  parameterExpr))
				.Compile();
		}

		/// <inheritdoc />
		public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

		/// <inheritdoc />
		public override Type DomType { get { return typeof(StakeoutReferenceFeatureParameter); } }

		/// <inheritdoc />
		public override Type InterfaceType { get { return typeof(IStakeoutReferenceFeatureParameter); } }

		/// <summary>
		/// Accesses an instance of this type to check two instances for equality.
		/// </summary>
		public static bool AreEqual(IStakeoutReferenceFeatureParameter a, IStakeoutReferenceFeatureParameter b)
		{
			if (EqualsBuilder.AreInterfaceEqual(a, b))
			{
				return StakeoutPointParameterMetadata.AreEqual(a, b);
			}
			else
			{
				return false;
			}
		}

		/// <inheritdoc />
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IStakeoutReferenceFeatureParameter, b as IStakeoutReferenceFeatureParameter);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(StakeoutPointParameter) }))
			{
				{ nameof(IStakeoutReferenceFeatureParameter.ReferenceFeature), new PropertyMetadata<IStakeoutReferenceFeatureParameter, Alrinor.Sprout.Dom.Features.IFeature>(nameof(IStakeoutReferenceFeatureParameter.ReferenceFeature), null, CheckedConstraints<Alrinor.Sprout.Dom.Features.IFeature>.Empty, EnforcedConstraints<Alrinor.Sprout.Dom.Features.IFeature>.Empty, false) },
			};
		}
	}
}

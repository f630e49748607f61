using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Numerics;
using System.Xml.Schema;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
	/// <summary>
	/// Metadata for the definition of <see cref="IStakeoutApplication"/>.
	/// </summary>
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class StakeoutApplicationMetadata : MetadataObject
	{
		[SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Field is private.")]
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

		[SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Field is private.")]
		private static readonly EqualsBuilder<IStakeoutApplication> EqualsBuilder;

		static StakeoutApplicationMetadata()
		{
			var parameterExpr = Expression.Parameter(typeof(IStakeoutApplication), "arg");

			EqualsBuilder = new EqualsBuilder<IStakeoutApplication>()
				.Include(Expression.Lambda<Func<IStakeoutApplication, IStakeoutParameter>>(
				  Expression.Property(parameterExpr, typeof(IStakeoutApplication).GetMethod("get_Parameter", new Type[] { })),
				  parameterExpr))
				.Compile();
		}

		/// <inheritdoc />
		public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

		/// <inheritdoc />
		public override Type DomType { get { return typeof(StakeoutApplication); } }

		/// <inheritdoc />
		public override Type InterfaceType { get { return typeof(IStakeoutApplication); } }

		/// <summary>
		/// Accesses an instance of this type to check two instances for equality.
		/// </summary>
		public static bool AreEqual(IStakeoutApplication a, IStakeoutApplication b)
		{
			if (EqualsBuilder.AreInterfaceEqual(a, b))
			{
				return ApplicationMetadata.AreEqual(a, b);
			}
			else
			{
				return false;
			}
		}

		/// <inheritdoc />
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IStakeoutApplication, b as IStakeoutApplication);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(ApplicationEntity) }))
			{
				{ nameof(IStakeoutApplication.Parameter), new PropertyMetadata<IStakeoutApplication, IStakeoutParameter>(nameof(IStakeoutApplication.Parameter), null, CheckedConstraints<IStakeoutParameter>.Empty, EnforcedConstraints<IStakeoutParameter>.Empty, false) },
				{ nameof(IStakeoutApplication.Results), new PropertyMetadata<IStakeoutApplication, List<IStakeoutResult>>(nameof(IStakeoutApplication.Results), null, CheckedConstraints<List<IStakeoutResult>>.Empty, EnforcedConstraints<List<IStakeoutResult>>.Empty, false) },
			};
		}
	}
}

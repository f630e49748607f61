using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Features
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class BoundaryMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

		private static EqualsBuilder<IBoundary> EqualsBuilder;

		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get
			{
				return properties.Value;
			}
		}

		public override Type DomType
		{
			get
			{
				return typeof(Boundary);
			}
		}

		public override Type InterfaceType
		{
			get
			{
				return typeof(IBoundary);
			}
		}

		static BoundaryMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IBoundary>().Include((Expression<Func<IBoundary, BoundaryKind>>)((IBoundary p) => p.BoundaryKind)).Include((Expression<Func<IBoundary, BoundaryTrimKind>>)((IBoundary p) => p.TrimKind)).Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>
			{
				{
					"Feature",
					new PropertyMetadata<IBoundary, IFeature>("Feature", null, new CheckedConstraints<IFeature>(new NotNullConstraint()), enforcedConstraints: null)
				},
				{
					"BoundaryKind",
					new PropertyMetadata<IBoundary, BoundaryKind>("BoundaryKind", measure: null, checkedConstraints: null, enforcedConstraints: null)
				},
				{
					"TrimKind",
					new PropertyMetadata<IBoundary, BoundaryTrimKind>("TrimKind", measure: null, checkedConstraints: null, enforcedConstraints: null)
				}
			};
		}

		public static bool AreEqual(IBoundary a, IBoundary b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IBoundary, b as IBoundary);
		}
	}
}

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Manages <see cref="GNSSPosition"/> metadata.
	/// </summary>
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GNSSPositionMetadata : MetadataObject
	{
		private static Lazy<IDictionary<String, IPropertyMetadata>> properties;
		private static EqualsBuilder<IGNSSPosition> EqualsBuilder;

		static GNSSPositionMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IGNSSPosition>()
				.Include(p => p.X)
				.Include(p => p.Y)
				.Include(p => p.Z)
			.Compile();

			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		/// <summary>
		/// Gets a named collection of all properties in the type and its base types.
		/// </summary>
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get
			{
				return properties.Value;
			}
		}

		/// <summary>
		/// Gets the types implementing the DOM type.
		/// </summary>
		public override Type DomType
		{
			get
			{
				return typeof(GNSSPosition);
			}
		}

		/// <summary>
		/// Gets the type representing the DOM type as interface.
		/// </summary>
		public override Type InterfaceType
		{
			get
			{
				return typeof(IGNSSPosition);
			}
		}

		/// <summary>
		/// Compares two <see cref="GNSSPosition"/> objects.
		/// </summary>
		/// <param name="a">The first instance.</param>
		/// <param name="b">The second instance.</param>
		/// <returns><c>true</c> if the two objects are equal, <c>false</c> otherwise.</returns>
		public static bool AreEqual(IGNSSPosition a, IGNSSPosition b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b) && GNSSBaselineMetadata.AreEqual(a, b);
		}

		/// <summary>
		/// Compares two <see cref="GNSSPosition"/> objects as interface.
		/// </summary>
		/// <param name="a">The first interface.</param>
		/// <param name="b">The second interface.</param>
		/// <returns><c>true</c> if the two objects are equal, <c>false</c> otherwise.</returns>
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IGNSSPosition, b as IGNSSPosition);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(GNSSBaseline)))
			{
				{ "PositionId", new PropertyMetadata<IGNSSPosition, int>("PositionId", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) },
				{ "X", new PropertyMetadata<IGNSSPosition, double>("X", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
				{ "Y", new PropertyMetadata<IGNSSPosition, double>("Y", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
				{ "Z", new PropertyMetadata<IGNSSPosition, double>("Z", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
			};
		}
	}
}

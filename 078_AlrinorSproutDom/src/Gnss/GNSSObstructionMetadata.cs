namespace Alrinor.Sprout.Dom.Gnss
{
	using System;
	using System.Collections.Generic;
	using System.Linq.Expressions;

	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Constraints;
	using Alrinor.Sprout.Model.Measures;
	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Features;


	/// <summary>
	/// Generated Metadata Container
	/// </summary>
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GNSSObstructionMetadata : MetadataObject
	{

		/// <summary>
		/// Property descriptor collection
		/// </summary>
		static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

		/// <summary>
		/// Models include strategy
		/// </summary>
		static readonly EqualsBuilder<IGNSSObstruction> EqualsBuilder = new EqualsBuilder<IGNSSObstruction>()
			.Include(a => a.Name)
			.Include(a => a.Description)
            .Compile();

		/// <summary>
		/// return the inherited <see cref="IPropertyMetadata"/> types
		/// </summary>
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}	

		/// <summary>
		/// Dom implementation
		/// </summary>
		public override Type DomType
		{
			get { return typeof(GNSSObstruction); }
		}

		/// <summary>
		/// Interface type
		/// </summary>
		public override Type InterfaceType
		{
			get { return typeof(IGNSSObstruction); }
		}

/// <summary>
		/// Checks the specified instances equality.
		/// </summary>
		/// <param name="a">The first instance.</param>
		/// <param name="b">The second instance to be checked for equality.</param>
		public static bool AreEqual(IGNSSObstruction a, IGNSSObstruction b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		/// <summary>
		/// Check whether the two objects are equal.
		/// </summary>
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IGNSSObstruction, b as IGNSSObstruction);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>
			{
				{ "Name", new PropertyMetadata<IGNSSObstruction, string>("Name", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)
				},
				{ "Description", new PropertyMetadata<IGNSSObstruction, string>("Description", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)
				},
				{ "ElevationAzimuth", new PropertyMetadata<IGNSSObstruction, List<GNSSElevationAzimuth>>("ElevationAzimuth", null, CheckedConstraints<List<GNSSElevationAzimuth>>.Empty, EnforcedConstraints<List<GNSSElevationAzimuth>>.Empty, false)
				}
			};
		}

	}

}

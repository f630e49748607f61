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
	public sealed class GNSSPlanningSiteMetadata : MetadataObject
	{

		/// <summary>
		/// Property descriptor collection
		/// </summary>
		static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

		/// <summary>
		/// Models include strategy
		/// </summary>
		static readonly EqualsBuilder<IGNSSPlanningSite> EqualsBuilder = new EqualsBuilder<IGNSSPlanningSite>()
			.Include(a => a.Obstructions)
			.Include(a => a.Shape)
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
			get { return typeof(GNSSPlanningSite); }
		}

		/// <summary>
		/// Interface type
		/// </summary>
		public override Type InterfaceType
		{
			get { return typeof(IGNSSPlanningSite); }
		}

/// <summary>
		/// Checks the specified instances equality.
		/// </summary>
		/// <param name="a">The first instance.</param>
		/// <param name="b">The second instance to be checked for equality.</param>
		public static bool AreEqual(IGNSSPlanningSite a, IGNSSPlanningSite b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		/// <summary>
		/// Check whether the two objects are equal.
		/// </summary>
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IGNSSPlanningSite, b as IGNSSPlanningSite);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>
			{
				{ "Obstructions", new PropertyMetadata<IGNSSPlanningSite, List<IGNSSObstruction>>("Obstructions", null, CheckedConstraints<List<IGNSSObstruction>>.Empty, EnforcedConstraints<List<IGNSSObstruction>>.Empty, false)
				},
				{ "Shape", new PropertyMetadata<IGNSSPlanningSite, Alrinor.Sprout.Geometry.Contracts.IShape>("Shape", null, CheckedConstraints<Alrinor.Sprout.Geometry.Contracts.IShape>.Empty, EnforcedConstraints<Alrinor.Sprout.Geometry.Contracts.IShape>.Empty, false)
				}
			};
		}

	}

}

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
	public sealed class GNSSPlanningMetadata : MetadataObject
	{

		/// <summary>
		/// Property descriptor collection
		/// </summary>
		static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

		/// <summary>
		/// Models include strategy
		/// </summary>
		static readonly EqualsBuilder<IGNSSPlanning> EqualsBuilder = new EqualsBuilder<IGNSSPlanning>()
			.Include(a => a.Name)
			.Include(a => a.Created)
		    .Include(a => a.Site)
		    .Include(a => a.Parameters)
		    .Include(a => a.Result)
            .Include(a => a.SecondarySites)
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
			get { return typeof(GNSSPlanning); }
		}

		/// <summary>
		/// Interface type
		/// </summary>
		public override Type InterfaceType
		{
			get { return typeof(IGNSSPlanning); }
		}

/// <summary>
		/// Checks the specified instances equality.
		/// </summary>
		/// <param name="a">The first instance.</param>
		/// <param name="b">The second instance to be checked for equality.</param>
		public static bool AreEqual(IGNSSPlanning a, IGNSSPlanning b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		/// <summary>
		/// Check whether the two objects are equal.
		/// </summary>
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IGNSSPlanning, b as IGNSSPlanning);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>
			{
				{ "Name", new PropertyMetadata<IGNSSPlanning, string>("Name", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)
				},
				{ "Created", new PropertyMetadata<IGNSSPlanning, System.DateTime>("Created", new Alrinor.Sprout.Model.Measures.DateTime(Alrinor.Sprout.Model.Measures.DateTimeFormat.dateOnly), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false)
				},
				{ "Site", new PropertyMetadata<IGNSSPlanning, Alrinor.Sprout.Dom.Features.ISite>("Site", null, CheckedConstraints<Alrinor.Sprout.Dom.Features.ISite>.Empty, EnforcedConstraints<Alrinor.Sprout.Dom.Features.ISite>.Empty, false)
				},
				{ "Parameters", new PropertyMetadata<IGNSSPlanning, IGNSSPlanningParameters>("Parameters", null, CheckedConstraints<IGNSSPlanningParameters>.Empty, EnforcedConstraints<IGNSSPlanningParameters>.Empty, false)
				},
				{ "Result", new PropertyMetadata<IGNSSPlanning, IGNSSPlanningResult>("Result", null, CheckedConstraints<IGNSSPlanningResult>.Empty, EnforcedConstraints<IGNSSPlanningResult>.Empty, false)
				},
				{ "SecondarySites", new PropertyMetadata<IGNSSPlanning, List<Alrinor.Sprout.Dom.Features.ISite>>("SecondarySites", null, CheckedConstraints<List<Alrinor.Sprout.Dom.Features.ISite>>.Empty, EnforcedConstraints<List<Alrinor.Sprout.Dom.Features.ISite>>.Empty, false)
				}
			};
		}

	}

}

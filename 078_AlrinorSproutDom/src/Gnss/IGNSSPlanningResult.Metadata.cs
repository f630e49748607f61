using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Collections;
using System.CodeDom.Compiler;

using Enum = System.Enum;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	public sealed class GNSSPlanningResultMetadata : MetadataObject  
	{
		#region Constructors
		
		/// <summary>
        /// Non-Static Constructor.
		/// </summary>
		public GNSSPlanningResultMetadata()
		{
		}

		#endregion
		#region MetadataObject-Implementation
		
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

		private static EqualsBuilder<IGNSSPlanningResult> EqualsBuilder;

		static GNSSPlanningResultMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IGNSSPlanningResult>().Include(a => a.SatelliteAvailability).Compile();
		}

		/// <see cref="MetadataObject.Properties"/>
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get
			{
				return properties.Value;
			}
		}

		/// <see cref="MetadataObject.DomType"/>
		public override Type DomType
		{
			get
			{
				return typeof(GNSSPlanningResult);
			}
		}

		/// <see cref="MetadataObject.InterfaceType"/>
		public override Type InterfaceType
		{
			get
			{
				return typeof(IGNSSPlanningResult);
			}
		}
		#endregion
		
		#region Custom Constraints

		/// <summary>
		/// Checks whether the instances are equal.
		/// </summary>
		/// <param name="a">The first instance.</param>
		/// <param name="b">The second instance.</param>
		/// <returns><true/> when the instances are equal.</returns>
		public static bool AreEqual(IGNSSPlanningResult a, IGNSSPlanningResult b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		/// <summary>
		/// Checks whether the instances are equal.
		/// </summary>
		/// <param name="a">The first instance.</param>
		/// <param name="b">The second instance.</param>
		/// <returns><true/> when the instances are equal.</returns>
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IGNSSPlanningResult, b as IGNSSPlanningResult);
		}
		#endregion
		#region Dynamic Properties

		private static Dictionary<String, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<String, IPropertyMetadata>
			{
				{
					"SatelliteAvailability", new PropertyMetadata<IGNSSPlanningResult, IGNSSSatelliteAvailabilityResult>(
                        "SatelliteAvailability", 
                        default(MeasureBase), 
                        CheckedConstraints<IGNSSSatelliteAvailabilityResult>.Empty,
                        EnforcedConstraints<IGNSSSatelliteAvailabilityResult>.Empty,
					    false)
				}
			};
		}
		#endregion
	}
}

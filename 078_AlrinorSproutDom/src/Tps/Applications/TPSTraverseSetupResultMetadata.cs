using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
	#region Metadata

	/// <summary>
	/// Metadata data structure for TPSTraverseSetupResult
	/// </summary>
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class TPSTraverseSetupResultMetadata : MetadataObject
	{
		#region Members

		/// <summary>
		///		The creation of the metadata objects is lazyfied to prevent long startup times.
		/// </summary>
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties
			= new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

		/// <summary>
		/// Builds the comparer
		/// </summary>
		private static EqualsBuilder<ITPSTraverseSetupResult> EqualsBuilder
			= new EqualsBuilder<ITPSTraverseSetupResult>()
				.Include(_ => _.AdjustedPoint)
				.Include(_ => _.PreliminaryPosition)
				.Include(_ => _.PreliminaryAngleCorrection)
				.Include(_ => _.PreliminaryDeparture)
				.Include(_ => _.PreliminaryLatitude)
				.Compile();

		#endregion

		#region MetadataObject

		/// <summary>
		///		Gets the metadata of all properties.
		/// </summary>
		public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

		/// <summary>
		///		Gets the object type of the metadata object.
		/// </summary>
		public override Type DomType => typeof(TPSTraverseSetupResult);

		/// <summary>
		///		Gets the interface type of the metadata object.
		/// </summary>
		public override Type InterfaceType => typeof(ITPSTraverseSetupResult);

		#endregion

		#region Methods

		/// <summary>
		///		Determines whether the specified instances of a <see cref="ITPSTraverseSetupResult"/> are equal.
		/// </summary>
		/// <param name="a">
		///		The first instance.
		/// </param>
		/// <param name="b">
		///		The second instance.
		/// </param>
		/// <returns> <c>true</c> if the instances are equal; otherwise, <c>false</c>.
		/// </returns>
		public static bool AreEqual(ITPSTraverseSetupResult a, ITPSTraverseSetupResult b)
			=> EqualsBuilder.AreInterfaceEqual(a, b);

		/// <summary>
		/// Determines whether the specified interface instances are equal.
		/// </summary>
		/// <param name="a">The first interface instance.</param>
		/// <param name="b">The second interface instance.</param>
		/// <returns>
		///		<c>true</c> if the interface instances are equal; otherwise, <c>false</c>.
		///	</returns>
		public override bool AreInterfaceEqual(object a, object b)
			=> AreEqual(a as ITPSTraverseSetupResult, b as ITPSTraverseSetupResult);

		/// <summary>
		/// Creates the properties.
		/// </summary>
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			var properties = new Dictionary<string, IPropertyMetadata>();
			properties.Add(
				"AdjustedPoint", 
				new PropertyMetadata<ITPSTraverseSetupResult, ITechnicalPoint>(
					"AdjustedPoint", 
					null, 
					CheckedConstraints<ITechnicalPoint>.Empty, 
					EnforcedConstraints<ITechnicalPoint>.Empty, 
					setProtected:false));
			properties.Add(
				"PreliminaryPosition", 
				new PropertyMetadata<ITPSTraverseSetupResult, IPosition>(
					"PreliminaryPosition", 
					null, 
					CheckedConstraints<IPosition>.Empty, 
					EnforcedConstraints<IPosition>.Empty, 
					setProtected:false));
			properties.Add(
				"PreliminaryAngleCorrection", 
				new PropertyMetadata<ITPSTraverseSetupResult, double>(
					"PreliminaryAngleCorrection", 
					new Angle(false), 
					CheckedConstraints<double>.Empty, 
					new EnforcedConstraints<double>(
						new DoubleWrapConstraint(-6.283185307179586, 6.283185307179586)), 
					setProtected:false));
			properties.Add(
				"PreliminaryDeparture", 
				new PropertyMetadata<ITPSTraverseSetupResult, double>(
					"PreliminaryDeparture", 
					new Distance(), 
					CheckedConstraints<double>.Empty, 
					EnforcedConstraints<double>.Empty, 
					setProtected:false));
			properties.Add(
				"PreliminaryLatitude", 
				new PropertyMetadata<ITPSTraverseSetupResult, double>(
					"PreliminaryLatitude", 
					new Distance(), 
					CheckedConstraints<double>.Empty, 
					EnforcedConstraints<double>.Empty, 
					setProtected:false));
			return properties;
		}

		#endregion
	}

	#endregion
}

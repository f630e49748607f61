using System;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	/// <summary>
	/// View model for the GNSSPlanningResult. The view model has a 1:1 relationship with the boxed model.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSPlanningResultMetadata))]
	public class GNSSPlanningResultViewModel : SproutDomainViewModel, IGNSSPlanningResult, IEquatable<IGNSSPlanningResult>
	{
		private IGNSSSatelliteAvailabilityResult satelliteAvailability;
		#region Constructors

		/// <summary>Initializes a new instance of the <see cref="GNSSPlanningResultViewModel" /> class.</summary>
		/// <param name="boxedObject">The GNSS planning result boxed object.</param>
		public GNSSPlanningResultViewModel(GNSSPlanningResult boxedObject) : this()
		{
			BoxedObject = boxedObject ?? throw new ArgumentNullException(nameof(boxedObject));
		}

		/// <summary>
		/// Primarily here for frameworks that require 'new()' constraints.
		/// </summary>
		protected GNSSPlanningResultViewModel()
		{

		}

		/// <summary>
		/// Gets or sets the satellite availability result of the planning.
		/// </summary>
		public IGNSSSatelliteAvailabilityResult SatelliteAvailability
		{
			get => satelliteAvailability;
			set
			{
				if (value == satelliteAvailability) return;
				satelliteAvailability = value;
				RaisePropertyChangedEvent(nameof(SatelliteAvailability));
			}
		}

		/// <summary>
		/// Check whether this IGNSSPlanningResult and another IGNSSPlanningResult describe the same Model
		/// object.
		/// </summary>
		/// <param name="other">Another IGNSSPlanningResult.</param>
		/// <returns>true when the objects are equal. Otherwise false</returns>
		public bool Equals(IGNSSPlanningResult other) => GNSSPlanningResultMetadata.AreEqual(this, other);

		#endregion


	}
}

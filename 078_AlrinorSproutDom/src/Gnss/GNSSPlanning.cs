using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;


namespace Alrinor.Sprout.Dom.Gnss
{
	[MetadataType(typeof(GNSSPlanningMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	public sealed class GNSSPlanning : Entity, IEquatable<GNSSPlanning>, IGNSSPlanning, IGNSSKernelResult
	{
		#region Class Members
		private static EqualsBuilder<GNSSPlanning> EqualsBuilder =
			new EqualsBuilder<GNSSPlanning>().
			Include(e => e.Name).	Include(e => e.Created).	Include(e => e.Site).	Include(e => e.Parameters).	Include(e => e.Result).	Include(e => e.SecondarySites).
			Compile();
		#endregion

		#region Construction
		public GNSSPlanning() { }

		public GNSSPlanning(GNSSPlanning other)
		{
			CloneFrom(other);
		}
		#endregion
				#region Domain Members	
		[DataMember(Name="n")]
		private string name = default;
		public string Name
		{
			get { return name; }
			set { ThrowIfReadOnly(); name = value; }
		}

		[DataMember(Name="dt")]
		private DateTime created = default;
		public DateTime Created
		{
			get { return created; }
			set { ThrowIfReadOnly(); created = value; }
		}

		[DataMember(Name="S")]
		private ISite site = default;
		public ISite Site
		{
			get { return site; }
			set { ThrowIfReadOnly(); site = value; }
		}

		[DataMember(Name="P")]
		private IGNSSPlanningParameters parameters = default;
		public IGNSSPlanningParameters Parameters
		{
			get { return parameters; }
			set { ThrowIfReadOnly(); parameters = value; }
		}

		[DataMember(Name="R")]
		private IGNSSPlanningResult result = default;
		public IGNSSPlanningResult Result
		{
			get { return result; }
			set { ThrowIfReadOnly(); result = value; }
		}

		[DataMember(Name="SDS")]
		private List<ISite> secondarySites = default;
		public List<ISite> SecondarySites
		{
			get { return secondarySites; }
			set { ThrowIfReadOnly(); secondarySites = value; }
		}
#endregion



		#region Equality Members
		bool IEquatable<IGNSSKernelResult>.Equals(IGNSSKernelResult other)
		{
			return GNSSKernelResultMetadata.AreEqual(this, other);
		}

		public bool Equals(GNSSPlanning other)
		{
			if (!base.Equals((Entity)other)) return false;

			return EqualsBuilder.AreEqual(this, other);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as GNSSPlanning);
		}

		public bool Equals(IGNSSPlanning other)
		{
			return GNSSPlanningMetadata.AreEqual(this, other);
		}
		#endregion

		#region GetHashCode
		private static HashCodeBuilder<GNSSPlanning> HashCodeBuilder =			new HashCodeBuilder<GNSSPlanning>().
			Include(e => e.Name).	Include(e => e.Created).	Include(e => e.Site).	Include(e => e.Parameters).	Include(e => e.Result).	Include(e => e.SecondarySites).
			Compile();

		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}
		#endregion

		#region Mutability Members
		public GNSSPlanning AsReadOnly()
		{
			if (this.IsReadOnly) return this;
			MakeReadOnly();
			return this;
		}

		public GNSSPlanning AsConstant()
		{
			if (this.IsConstant) return this;
			MakeConstant();
			return this;
		}

		public GNSSPlanning CreateWritableClone()
		{
			return new GNSSPlanning(this);
		}
		#endregion


		#region IGNSSKernelResult Members
		#region Errors
		public List<IGNSSProcessingError> Errors
		{
			get { return null; }
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region UsedProcessingParameters
		IGNSSProcessingParameters IGNSSKernelResult.UsedProcessingParameters
		{
			get
			{
				var result = new GNSSProcessingParameters();
				result.CutOffAngle = this.Parameters?.CutOffAngle ?? double.NaN;
				result.SatelliteSystem = this.Parameters?.SatelliteSystem ?? SatelliteSystem.Unknown;
				if (this.Parameters?.DisabledSatellites != null)
					result.DisabledSatellites.AddRange(this.Parameters.DisabledSatellites);
				return result;
			}
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region StaticAsKinematic
		IGNSSKernelResult IGNSSKernelResult.StaticAsKinematic
		{
			get { return null; }
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region Antennas
		List<IGNSSAntenna> IGNSSKernelResult.Antennas
		{
			get { return null; }
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region KernelStatistic
		IGNSSKernelStatistic IGNSSKernelResult.KernelStatistic
		{
			get { return null; }
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region CompoutedIonoModelErrors
		List<IGNSSProcessingError> IGNSSKernelResult.CompoutedIonoModelErrors
		{
			get { return null; }
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region CompoutedIonoModels
		List<IGNSSComputedIonoModel> IGNSSKernelResult.CompoutedIonoModels
		{
			get { return null; }
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region Positions
		List<IGNSSPosition> IGNSSKernelResult.Positions
		{
			get { return null; }
		}
		#endregion

		#region Residuals
		Dictionary<GNSSObservable, Dictionary<GNSSSatelliteId, List<GNSSResidual>>> IGNSSKernelResult.Residuals
		{
			get { return null; }
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region ObservationStatistic
		Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>> IGNSSKernelResult.ObservationStatistic
		{
			get { return null; }
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region CycleSlips
		Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSCycleSlip>>> IGNSSKernelResult.CycleSlips
		{
			get { return null; }
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region AmbiguityStatistic
		IGNSSAmbiguityStatistic IGNSSKernelResult.AmbiguityStatistic
		{
			get { return null; }
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region ElevationAzimuth
		Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> IGNSSKernelResult.ElevationAzimuth
		{
			get { return this.Result?.SatelliteAvailability?.ElevationAzimuth; }
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region DOPs
		List<IGNSSDOP> IGNSSKernelResult.DOPs
		{
			get { return this.Result?.SatelliteAvailability?.DOPs; }
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region TrackingStatus
		Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSTrackingStatus>>> IGNSSKernelResult.TrackingStatus
		{
			get { return null; }
			set { throw new NotSupportedException(); }
		}
		#endregion
		#endregion

	}
}

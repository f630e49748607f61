#region -   Using Directives   -
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
#endregion

namespace Alrinor.Sprout.Geometry
{
	/// <summary>Represents a RegionOfInterest data structure.</summary>
	[Serializable]
	public class RegionFilter
	{
		/// <summary>
		/// Short serialized names "cp", "f" and "ffk" are part of the stored format and must stay
		/// stable.
		/// </summary>
		[DataMember(Name = "cp")]
		private List<Plane3> clipPlanes;

		[DataMember(Name = "f")]
		private Frustum frustum;

		[DataMember(Name = "ffk")]
		private RegionFilterKind frustumFilterKind;

		/// <summary>Gets or sets the clip planes.</summary>
		/// <value>The clip planes.</value>
		public List<Plane3> ClipPlanes
		{
			get => clipPlanes;
			set => clipPlanes = value;
		}

		/// <summary>Gets or sets the frustum.</summary>
		/// <value>The frustum.</value>
		public Frustum Frustum
		{
			get => frustum;
			set => frustum = value;
		}

		/// <summary>Gets or sets kind of the frustum filter.</summary>
		/// <value>The kind of the frustum filter.</value>
		public RegionFilterKind FrustumFilterKind
		{
			get => frustumFilterKind;
			set => frustumFilterKind = value;
		}
	}
}

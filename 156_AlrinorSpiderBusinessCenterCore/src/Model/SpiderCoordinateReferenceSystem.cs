using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	/// <summary>
	/// Represents a coordinate reference system.
	/// </summary>
	public class SpiderCoordinateReferenceSystem
	{
		/// <summary>
		/// Name of the coordinate reference system.
		/// </summary>
		[DataMember(Order = 0), StringLength(256)]
		public string Name { get; set; }

		/// <summary>
		/// Type of the coordinate reference system.
		/// </summary>
		[DataMember(Order = 1)]
		public SpiderCoordinateReferenceSystemType? Type { get; set; }

		/// <summary>
		/// Authority name of the coordinate reference system.
		/// </summary>
		[DataMember(Order = 2), StringLength(256)]
		public string AuthorityName { get; set; }

		/// <summary>
		/// Authority code of the coordinate reference system.
		/// </summary>
		[DataMember(Order = 3)]
		public int? AuthorityCode { get; set; }
	}
}

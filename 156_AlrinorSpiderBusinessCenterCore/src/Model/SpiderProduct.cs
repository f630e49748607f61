using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	/// <summary>
	/// Represents a SPIDER product
	/// </summary>
	[DataContract]
	public class SpiderProduct
	{
		/// <summary>
		/// User account information for the authentication by the RTCPNET client.
		/// </summary>
		[DataMember(Order = 0)]
		public virtual string Authentication { get; set; }

		/// <summary>
		/// If AutoSelectCell  is true, this will flag whether or not the CSCP Client will choose to connect to the nearest
		/// Reference Station (RS) when the selected RS does not have a recent enough RAW Record state, determined by
		/// <see cref="MaxDistProvidingCorrections"/>.  If AutoSelectCell  is true and a closer available RS exists that returns a RAW data record
		/// state within the allowed number of epochs, it will switch from the selected RS to the nearer RS.
		/// In HPRTK applications, this allows a fallback to HP and CSCP when near a reference station, for a smooth
		/// transition from one system to the other with a valid HP baseline.  In CSCP applications, this allows for
		/// continuous operation with minimal distance requirements and network operation costs.
		/// </summary>
		[DataMember(Order = 1)]
		public virtual bool AutoSelectCell { get; set; }

		/// <summary>
		/// This parameter will control how many epochs are received with new data records before switching reference stations.
		/// Code-smoothing is carrier phase smoothing of the code based GNSS solution, by a factor selected by the user for the
		/// weighted sum. The eliminates noise, at the expense of delay in determining the GNSS position.  The delay depends on the
		/// Code-smoothing value; it will take time to recover from changes in the GNSS position.  A smoothing factor of 50 is not
		/// generally helpful, as it delays the GNSS position by one minute.  The client must be set to auto-select-cell to use 
		/// this function.  50 is the default value.
		/// </summary>
		[DataMember(Order = 2)]
		public virtual int CodeSmoothing { get; set; }

		/// <summary>
		/// Color of specific product isn't used in CSCP server.
		/// </summary>
		[DataMember(Order = 3)]
		public virtual string ColorCode { get; set; }

        /// <summary>
        /// Coordinate system is used to set the correction format of ouput.
        /// </summary>
        [DataMember(Order = 4)]
		public virtual string CoordinateSystem { get; set; }

		/// <summary>
		/// Data channel that the mobile unit is connected to.
		/// </summary>
		[DataMember(Order = 5)]
		public virtual string DataChannel { get; set; }

		/// <summary>
		/// This parameter will control the maximum distance from the selected reference station that the client will use,
		/// when Auto-select-cell and autoset codesmoothing are active. Beyond this distance, the client will try to connect
		/// to the next closest reference station.  The client will send received location data to the server, and the
		/// server will continue to send corrections from that reference station, until the distance exceeds this value, or
		/// the distance is greater than 1.5x the distance to another reference station, when the server will send corrections
		/// from the nearer reference station.  This parameter is active only when location data is available.  The distance
		/// is set to a distance greater than the baseline length limit for the algorithm in software.  Units are meters.
		/// </summary>
		[DataMember(Order = 6)]
		public virtual int DistanceForChanging { get; set; }

		/// <summary>
		/// After this distance is travelled, the user is switched into the RTK mode regardless
		/// of the distance between RS.
		/// </summary>
		[DataMember(Order = 7)]
		public virtual int FallbackDistance { get; set; }

		/// <summary>
		/// Flag that indicates whether the user is switched into the RTK mode when the Fallback Distance is travelled
		/// and the corresponded network is online.
		/// </summary>
		[DataMember(Order = 8)]
		public virtual bool FallbackOnDistance { get; set; }

		/// <summary>
		/// Flag that indicates whether the user is switched into the RTK mode when the network is offlinre (even if the 
		/// Fallback distance has not been travelled.
		/// </summary>
		[DataMember(Order = 9)]
		public virtual bool FallbackOnNetworkOff { get; set; }

		/// <summary>
		/// Alrinor Real Time Input data format.
		/// </summary>
		[DataMember(Order = 10)]
		public virtual string Format { get; set; }

		/// <summary>
		/// The address of the network server the user is allowed to connect to.
		/// </summary>
		[DataMember(Order = 11)]
		public virtual string HostName { get; set; }

		/// <summary>
		/// Flag that signals whether the product is active.
		/// </summary>
		[DataMember(Order = 12)]
		public virtual bool IsActive { get; set; }

		/// <summary>
		/// Maximum distance the server will provide correction based on. (eg: CSCPserver network won't provide corrections
		/// when the user moves beyond the network coverage area).  This value is in km.
		/// </summary>
		[DataMember(Order = 13)]
		public virtual int MaxDistProvidingCorrections { get; set; }

		/// <summary>
		/// Enable distance check for corrections. If enabled then the <see cref="MaxDistProvidingCorrections" /> defines the treshold.
		/// If user is beyond the treshold, no corrections are sent to the user.
		/// </summary>
		[DataMember(Order = 14)]
		public virtual bool MaxDistProvidingCorrectionsEnabled { get; set; }

		/// <summary>
		/// GPS/GNSS refers to the use of the GPS and/or Glonass or Galileo satellite systems.
		/// </summary>
		[DataMember(Order = 15)]
		public virtual string NavigationSystem { get; set; }

		/// <summary>
		/// Multiple reference stations that report data to the same SPIDER Server will be grouped into a common network 
		/// with a single network name.
		/// </summary>
		[DataMember(Order = 16)]
		public virtual string NetName { get; set; }

		/// <summary>
		/// Specific station name retrieved from NTRIP server and identified with this product.
		/// </summary>
		[DataMember(Order = 17)]
		public virtual string NtripMountPoint { get; set; }

		/// <summary>
		/// Index of the product (for example VRS 2.0-A:0)
		/// </summary>
		[DataMember(Order = 18)]
		public virtual int ProductId { get; set; }

		/// <summary>
		/// Name of the product selected by the user for a subscription.
		/// </summary>
		[DataMember(Order = 19)]
		public virtual string ProductName { get; set; }

		/// <summary>
		/// Indicates the network server from which the RTCPNET client will receive GPS corrections for your reception point.
		/// </summary>
		[DataMember(Order = 20)]
		public virtual string RTKHostName { get; set; }

		/// <summary>
		/// Flag set to 1 if you want no antenna name to be sent to the instrument.
		/// </summary>
		[DataMember(Order = 21)]
		public virtual bool SendNullAntenna { get; set; }

		/// <summary>
		/// Specific base/reference station identified by the product.
		/// </summary>
		[DataMember(Order = 22)]
		public virtual string SiteName { get; set; }

		/// <summary>
		/// Server TCP/IP port.
		/// </summary>
		[DataMember(Order = 23)]
		public virtual int TcpPort { get; set; }

		/// <summary>
		/// The type of the product.
		/// </summary>
		[DataMember(Order = 24)]
		public virtual string Type { get; set; }

		/// <summary>
		/// Returns the coordinate reference system of the product.
		/// </summary>
		[DataMember(Order = 25)]
		public virtual SpiderCoordinateReferenceSystem CoordinateReferenceSystem { get; set; }
	}
}

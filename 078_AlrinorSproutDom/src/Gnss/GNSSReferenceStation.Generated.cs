using System;
using System.Linq;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Extensions;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using System.Runtime.Serialization;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// A data class representing instances of a  GNSS reference station.
	/// </summary>
	[Serializable]
	[MetadataType( typeof( GNSSReferenceStationMetadata ) )]
    [System.CodeDom.Compiler.GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    public sealed class GNSSReferenceStation : Groupable, IGNSSReferenceStation, IEquatable<GNSSReferenceStation>
    {
        #region Static Fields

        private static readonly EqualsBuilder<GNSSReferenceStation> EqualsBuilder;

        private static readonly HashCodeBuilder<GNSSReferenceStation> HashCodeBuilder;

        #endregion

        #region Instance Fields

        [DataMember( Name = "sid" )]
        private String stationId;
        [DataMember( Name = "dt" )]
        private DateTime dateTime;
        [DataMember( Name = "stid" )]
        private Int32 siteId;
        [DataMember( Name = "n" )]
        private String name;
        [DataMember( Name = "dp" )]
        private String dataProvider;
        [DataMember( Name = "P" )]
        private IPosition position;
        [DataMember( Name = "fv" )]
        private Boolean isFavourite;
        [DataMember( Name = "sr" )]
        private TimeSpan samplingRate;
        [DataMember( Name = "ss" )]
        private SatelliteSystem satelliteSystem;
        [DataMember( Name = "rn" )]
        private String receiverName;
        [DataMember( Name = "an" )]
        private String antennaName;
        [DataMember( Name = "durl" )]
        private String downloadUrl;
        [DataMember( Name = "ci" )]
        private INetworkCredentialInfo networkCredentialInfo;

        #endregion

        #region Constructors

        public GNSSReferenceStation() : base()
        {
            dateTime = DateTime.Now;
        }
        public GNSSReferenceStation(GNSSReferenceStation other) : base( other )
        {
            dateTime = DateTime.Now;
            CloneFrom(other);
        }
        
        #endregion

	    #region Properties

	    /// <remarks>
	    /// This property is the identifier of the reference station used in RINEX file names. It is required in order to identify the reference station.
	    /// </remarks>
	    public String StationId
	    {
	    	get { return stationId; }
	    	set { ThrowIfReadOnly(); stationId = value; }
	    }
	    public DateTime DateTime
	    {
	    	get { return dateTime; }
	    	set { ThrowIfReadOnly(); dateTime = value; }
	    }
	    /// <remarks>
	    /// This property is the identifier of a reference station containing also the mount point info, used in communication with NTRIP service. It may be required in order to identify the reference station.
	    /// </remarks>
	    public Int32 SiteId
	    {
	    	get { return siteId; }
	    	set { ThrowIfReadOnly(); siteId = value; }
	    }
	    public String Name
	    {
	    	get { return name; }
	    	set { ThrowIfReadOnly(); name = value; }
	    }
	    /// <remarks>
	    /// This is the URL address of the data provider, usually the EUREF GNSS tracking network.
	    /// http://igs.bkg.bund.de/ntrip/upload
	    /// </remarks>
	    public String DataProvider
	    {
	    	get { return dataProvider; }
	    	set { ThrowIfReadOnly(); dataProvider = value; }
	    }
	    /// <remarks>
	    /// This is the approximate position of the reference station.
	    /// </remarks>
	    public IPosition Position
	    {
	    	get { return position; }
	    	set { ThrowIfReadOnly(); NotNullConstraint.ThrowIfNotSatisfied( value ); position = value; }
	    }
	    /// <remarks>
	    /// True if the reference station is marked as a favourite for faster access.
	    /// </remarks>
	    public Boolean IsFavourite
	    {
	    	get { return isFavourite; }
	    	set { ThrowIfReadOnly(); isFavourite = value; }
	    }
	    public TimeSpan SamplingRate
	    {
	    	get { return samplingRate; }
	    	set { ThrowIfReadOnly(); samplingRate = value; }
	    }
	    /// <remarks>
	    /// Assumed to be the same as the source GNSS measurements satellite system, relative to which the survey was carried out.
	    /// </remarks>
	    public SatelliteSystem SatelliteSystem
	    {
	    	get { return satelliteSystem; }
	    	set { ThrowIfReadOnly(); satelliteSystem = value; }
	    }
	    public String ReceiverName
	    {
	    	get { return receiverName; }
	    	set { ThrowIfReadOnly(); receiverName = value; }
	    }
	    public String AntennaName
	    {
	    	get { return antennaName; }
	    	set { ThrowIfReadOnly(); antennaName = value; }
	    }
	    /// <remarks>
	    /// This is the download URL from where the reference station data is to be fetched.
	    /// </remarks>
	    public String DownloadUrl
	    {
	    	get { return downloadUrl; }
	    	set { ThrowIfReadOnly(); downloadUrl = value; }
	    }
	    /// <remarks>
	    /// Contains the username and password to connect to a network connection, such as for RINEX downloading.
	    /// </remarks>
	    public INetworkCredentialInfo NetworkCredentialInfo
	    {
	    	get { return networkCredentialInfo; }
	    	set { ThrowIfReadOnly(); networkCredentialInfo = value; }
	    }

        #endregion

        #region Methods

        public Boolean Equals(GNSSReferenceStation other)
        {
            return base.Equals((Groupable)other) && EqualsBuilder.AreEqual(this, other);
        }
        public override Boolean Equals(Object obj)
        {
            return Equals(obj as GNSSReferenceStation);
        }
        public Boolean Equals(IGNSSReferenceStation other)
        {
            return GNSSReferenceStationMetadata.AreEqual(this, other);
        }
        public override Int32 GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public GNSSReferenceStation AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
        public GNSSReferenceStation AsConstant()
        {
            MakeConstant();
            return this;
        }
        public GNSSReferenceStation CreateWritableClone()
        {
            return new GNSSReferenceStation(this);
        }
        #endregion

        #region Static methods

        static GNSSReferenceStation()
        {
            {
                var param = Expression.Parameter( typeof( GNSSReferenceStation ), "it" );
                EqualsBuilder = new EqualsBuilder<GNSSReferenceStation>()
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, String>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_StationId" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, DateTime>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_DateTime" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, Int32>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_SiteId" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, String>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_Name" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, String>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_DataProvider" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, IPosition>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_Position" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, Boolean>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_IsFavourite" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, TimeSpan>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_SamplingRate" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, SatelliteSystem>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_SatelliteSystem" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, String>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_ReceiverName" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, String>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_AntennaName" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, String>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_DownloadUrl" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, INetworkCredentialInfo>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_NetworkCredentialInfo" ) ), param ) ).Compile();
            }
            {
                var param = Expression.Parameter( typeof( GNSSReferenceStation ), "it" );
                HashCodeBuilder = new HashCodeBuilder<GNSSReferenceStation>()
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, String>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_StationId" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, DateTime>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_DateTime" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, Int32>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_SiteId" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, String>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_Name" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, String>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_DataProvider" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, IPosition>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_Position" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, Boolean>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_IsFavourite" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, TimeSpan>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_SamplingRate" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, SatelliteSystem>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_SatelliteSystem" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, String>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_ReceiverName" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, String>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_AntennaName" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, String>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_DownloadUrl" ) ), param ) )
                    .Include( Expression.Lambda<Func<GNSSReferenceStation, INetworkCredentialInfo>>( Expression.Property( param, typeof( GNSSReferenceStation ).GetMethod( "get_NetworkCredentialInfo" ) ), param ) ).Compile();
            }
        }

        #endregion
    }
}

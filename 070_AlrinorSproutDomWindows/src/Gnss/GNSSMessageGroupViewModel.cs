namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	using System;
	using System.Linq;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Windows;
	using Alrinor.Sprout.Dom.Gnss;
	using Alrinor.Sprout.Dom.Windows.Properties;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;

	[MetadataType( typeof( GNSSMessageGroupMetadata ) )]
	[GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
	public class GNSSMessageGroupViewModel: GroupableViewModel, IGNSSMessageGroup, IEquatable<IGNSSMessageGroup>
	{
		private string almanacInfoBeidouSatellites;
		public string AlmanacInfoBeidouSatellites
		{
			get
			{
				if( !this.isAlmanacInfoInitialized )
				{
					this.InitializeAlmanacInfo();
				}
				return this.almanacInfoBeidouSatellites;
			}
			private set
			{
				if( !Object.Equals(this.almanacInfoBeidouSatellites, value) )
				{
					this.almanacInfoBeidouSatellites = value;
					this.RaisePropertyChangedEvent("AlmanacInfoBeidouSatellites");
				}
			}
		}
		private DateTime almanacInfoDateTime;
		public DateTime AlmanacInfoDateTime
		{
			get
			{
				if( this.DataSource() != null && this.DataSource().TryGetGpsTime( out var gpsTime ) )
				{
					return Alrinor.Sprout.Math.Units.Conversion.GPSTimeToDateTime( gpsTime, DateTimeKind.Local );
				}
				
				if( !this.isAlmanacInfoInitialized )
				{
					this.InitializeAlmanacInfo();
				}
				
				return this.almanacInfoDateTime;
			}
		}
		private string almanacInfoGalileoSatellites;
		public string AlmanacInfoGalileoSatellites
		{
			get
			{
				if( !this.isAlmanacInfoInitialized )
				{
					this.InitializeAlmanacInfo();
				}
				return this.almanacInfoGalileoSatellites;
			}
			private set
			{
				if( !Object.Equals(this.almanacInfoGalileoSatellites, value) )
				{
					this.almanacInfoGalileoSatellites = value;
					this.RaisePropertyChangedEvent("AlmanacInfoGalileoSatellites");
				}
			}
		}
		private string almanacInfoGlonassSatellites;
		public string AlmanacInfoGlonassSatellites
		{
			get
			{
				if( !this.isAlmanacInfoInitialized )
				{
					this.InitializeAlmanacInfo();
				}
				return this.almanacInfoGlonassSatellites;
			}
			private set
			{
				if( !Object.Equals(this.almanacInfoGlonassSatellites, value) )
				{
					this.almanacInfoGlonassSatellites = value;
					this.RaisePropertyChangedEvent("AlmanacInfoGlonassSatellites");
				}
			}
		}
		private Alrinor.Sprout.Dom.Gnss.SatelliteSystem almanacInfoGNSSType;
		public Alrinor.Sprout.Dom.Gnss.SatelliteSystem AlmanacInfoGNSSType
		{
			get
			{
				if( !this.isAlmanacInfoInitialized )
				{
					this.InitializeAlmanacInfo();
				}
				return this.almanacInfoGNSSType;
			}
			private set
			{
				if( !Object.Equals(this.almanacInfoGNSSType, value) )
				{
					this.almanacInfoGNSSType = value;
					this.RaisePropertyChangedEvent("AlmanacInfoGNSSType");
				}
			}
		}
		private string almanacInfoGPSSatellites;
		public string AlmanacInfoGPSSatellites
		{
			get
			{
				if( !this.isAlmanacInfoInitialized )
				{
					this.InitializeAlmanacInfo();
				}
				return this.almanacInfoGPSSatellites;
			}
			private set
			{
				if( !Object.Equals(this.almanacInfoGPSSatellites, value) )
				{
					this.almanacInfoGPSSatellites = value;
					this.RaisePropertyChangedEvent("AlmanacInfoGPSSatellites");
				}
			}
		}
		private int almanacInfoNumberOfSatellites;
		public int AlmanacInfoNumberOfSatellites
		{
			get
			{
				if( !this.isAlmanacInfoInitialized )
				{
					this.InitializeAlmanacInfo();
				}
				return this.almanacInfoNumberOfSatellites;
			}
			private set
			{
				if( !Object.Equals(this.almanacInfoNumberOfSatellites, value) )
				{
					this.almanacInfoNumberOfSatellites = value;
					this.RaisePropertyChangedEvent("AlmanacInfoNumberOfSatellites");
				}
			}
		}
		private string almanacInfoQzssSatellites;
		public string AlmanacInfoQzssSatellites
		{
			get
			{
				if( !this.isAlmanacInfoInitialized )
				{
					this.InitializeAlmanacInfo();
				}
				return this.almanacInfoQzssSatellites;
			}
			private set
			{
				if( !Object.Equals(this.almanacInfoQzssSatellites, value) )
				{
					this.almanacInfoQzssSatellites = value;
					this.RaisePropertyChangedEvent("AlmanacInfoQzssSatellites");
				}
			}
		}
		public string Creator
		{
			get
			{
				IDataSource dataSource = this.DataSource();
				string creator = dataSource != null ? dataSource.Creator : null;
				return !String.IsNullOrEmpty(creator) ? creator : Resources.Dash;
			}
		}
		public int GNSSGlobalRegionalIonoModelsInfoNumberOfModels
		{
			get
			{
				return this.GlobalRegionalIonoModels?.Count ?? 0;
			}
		}
		private string gnssPreciseEphemerisInfoBeidouSatellites;
		public string GNSSPreciseEphemerisInfoBeidouSatellites
		{
			get
			{
				if( !this.isGNSSPreciseEphemerisInfoInitialized )
				{
					this.InitializeGNSSPreciseEphemerisInfo();
				}
				return this.gnssPreciseEphemerisInfoBeidouSatellites;
			}
			private set
			{
				if( !Object.Equals(this.gnssPreciseEphemerisInfoBeidouSatellites, value) )
				{
					this.gnssPreciseEphemerisInfoBeidouSatellites = value;
					this.RaisePropertyChangedEvent("GNSSPreciseEphemerisInfoBeidouSatellites");
				}
			}
		}
		private DateTime gnssPreciseEphemerisInfoDateTime;
		public DateTime GNSSPreciseEphemerisInfoDateTime
		{
			get
			{
				if( !this.isGNSSPreciseEphemerisInfoInitialized )
				{
					this.InitializeGNSSPreciseEphemerisInfo();
				}
				return this.gnssPreciseEphemerisInfoDateTime;
			}
			private set
			{
				if( !Object.Equals(this.gnssPreciseEphemerisInfoDateTime, value) )
				{
					this.gnssPreciseEphemerisInfoDateTime = value;
					this.RaisePropertyChangedEvent("GNSSPreciseEphemerisInfoDateTime");
				}
			}
		}
		private string gnssPreciseEphemerisInfoGalileoSatellites;
		public string GNSSPreciseEphemerisInfoGalileoSatellites
		{
			get
			{
				if( !this.isGNSSPreciseEphemerisInfoInitialized )
				{
					this.InitializeGNSSPreciseEphemerisInfo();
				}
				return this.gnssPreciseEphemerisInfoGalileoSatellites;
			}
			private set
			{
				if( !Object.Equals(this.gnssPreciseEphemerisInfoGalileoSatellites, value) )
				{
					this.gnssPreciseEphemerisInfoGalileoSatellites = value;
					this.RaisePropertyChangedEvent("GNSSPreciseEphemerisInfoGalileoSatellites");
				}
			}
		}
		private string gnssPreciseEphemerisInfoGlonassSatellites;
		public string GNSSPreciseEphemerisInfoGlonassSatellites
		{
			get
			{
				if( !this.isGNSSPreciseEphemerisInfoInitialized )
				{
					this.InitializeGNSSPreciseEphemerisInfo();
				}
				return this.gnssPreciseEphemerisInfoGlonassSatellites;
			}
			private set
			{
				if( !Object.Equals(this.gnssPreciseEphemerisInfoGlonassSatellites, value) )
				{
					this.gnssPreciseEphemerisInfoGlonassSatellites = value;
					this.RaisePropertyChangedEvent("GNSSPreciseEphemerisInfoGlonassSatellites");
				}
			}
		}
		private Alrinor.Sprout.Dom.Gnss.SatelliteSystem gnssPreciseEphemerisInfoGNSSType;
		public Alrinor.Sprout.Dom.Gnss.SatelliteSystem GNSSPreciseEphemerisInfoGNSSType
		{
			get
			{
				if( !this.isGNSSPreciseEphemerisInfoInitialized )
				{
					this.InitializeGNSSPreciseEphemerisInfo();
				}
				return this.gnssPreciseEphemerisInfoGNSSType;
			}
			private set
			{
				if( !Object.Equals(this.gnssPreciseEphemerisInfoGNSSType, value) )
				{
					this.gnssPreciseEphemerisInfoGNSSType = value;
					this.RaisePropertyChangedEvent("GNSSPreciseEphemerisInfoGNSSType");
				}
			}
		}
		private string gnssPreciseEphemerisInfoGPSSatellites;
		public string GNSSPreciseEphemerisInfoGPSSatellites
		{
			get
			{
				if( !this.isGNSSPreciseEphemerisInfoInitialized )
				{
					this.InitializeGNSSPreciseEphemerisInfo();
				}
				return this.gnssPreciseEphemerisInfoGPSSatellites;
			}
			private set
			{
				if( !Object.Equals(this.gnssPreciseEphemerisInfoGPSSatellites, value) )
				{
					this.gnssPreciseEphemerisInfoGPSSatellites = value;
					this.RaisePropertyChangedEvent("GNSSPreciseEphemerisInfoGPSSatellites");
				}
			}
		}
		private int gnssPreciseEphemerisInfoNumberOfSatellites;
		public int GNSSPreciseEphemerisInfoNumberOfSatellites
		{
			get
			{
				if( !this.isGNSSPreciseEphemerisInfoInitialized )
				{
					this.InitializeGNSSPreciseEphemerisInfo();
				}
				return this.gnssPreciseEphemerisInfoNumberOfSatellites;
			}
			private set
			{
				if( !Object.Equals(this.gnssPreciseEphemerisInfoNumberOfSatellites, value) )
				{
					this.gnssPreciseEphemerisInfoNumberOfSatellites = value;
					this.RaisePropertyChangedEvent("GNSSPreciseEphemerisInfoNumberOfSatellites");
				}
			}
		}
		private string gnssPreciseEphemerisInfoQzssSatellites;
		public string GNSSPreciseEphemerisInfoQzssSatellites
		{
			get
			{
				if( !this.isGNSSPreciseEphemerisInfoInitialized )
				{
					this.InitializeGNSSPreciseEphemerisInfo();
				}
				return this.gnssPreciseEphemerisInfoQzssSatellites;
			}
			private set
			{
				if( !Object.Equals(this.gnssPreciseEphemerisInfoQzssSatellites, value) )
				{
					this.gnssPreciseEphemerisInfoQzssSatellites = value;
					this.RaisePropertyChangedEvent("GNSSPreciseEphemerisInfoQzssSatellites");
				}
			}
		}
		private Alrinor.Sprout.Dom.Gnss.IGNSSGlobalRegionalIonoModel selectedGNSSGlobalRegionalIonoModel;
		public Alrinor.Sprout.Dom.Gnss.IGNSSGlobalRegionalIonoModel SelectedGNSSGlobalRegionalIonoModel
		{
			get
			{
				if( this.GlobalRegionalIonoModels != null && this.GlobalRegionalIonoModels.Count == 0 )
				{
					return null;
				}
				return this.selectedGNSSGlobalRegionalIonoModel ?? ( this.selectedGNSSGlobalRegionalIonoModel = this.GlobalRegionalIonoModels?.OrderBy( m => m.Epoch ).FirstOrDefault() );
			}
			set
			{
				if( !Object.Equals(this.selectedGNSSGlobalRegionalIonoModel, value) )
				{
					this.selectedGNSSGlobalRegionalIonoModel = value;
					this.RaisePropertyChangedEvent("SelectedGNSSGlobalRegionalIonoModel");
				}
			}
		}
		public string Source
		{
			get
			{
				IDataSource dataSource = this.DataSource();
				return dataSource != null ? dataSource.Name : Resources.Dash;
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IGpsAlmanac> gpsAlmanac;
		public List<Alrinor.Sprout.Dom.Gnss.IGpsAlmanac> GpsAlmanac
		{
			get
			{
				return this.gpsAlmanac;
			}
			set
			{
				if( !Object.Equals(this.gpsAlmanac, value) )
				{
					this.gpsAlmanac = value;
					this.RaisePropertyChangedEvent("GpsAlmanac");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IGpsEphemeris> gpsEphemeris;
		public List<Alrinor.Sprout.Dom.Gnss.IGpsEphemeris> GpsEphemeris
		{
			get
			{
				return this.gpsEphemeris;
			}
			set
			{
				if( !Object.Equals(this.gpsEphemeris, value) )
				{
					this.gpsEphemeris = value;
					this.RaisePropertyChangedEvent("GpsEphemeris");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IGpsIonoUtc> gpsIonoUtc;
		public List<Alrinor.Sprout.Dom.Gnss.IGpsIonoUtc> GpsIonoUtc
		{
			get
			{
				return this.gpsIonoUtc;
			}
			set
			{
				if( !Object.Equals(this.gpsIonoUtc, value) )
				{
					this.gpsIonoUtc = value;
					this.RaisePropertyChangedEvent("GpsIonoUtc");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IGlonassAlmanac> glonassAlmanac;
		public List<Alrinor.Sprout.Dom.Gnss.IGlonassAlmanac> GlonassAlmanac
		{
			get
			{
				return this.glonassAlmanac;
			}
			set
			{
				if( !Object.Equals(this.glonassAlmanac, value) )
				{
					this.glonassAlmanac = value;
					this.RaisePropertyChangedEvent("GlonassAlmanac");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IGlonassEphemeris> glonassEphemeris;
		public List<Alrinor.Sprout.Dom.Gnss.IGlonassEphemeris> GlonassEphemeris
		{
			get
			{
				return this.glonassEphemeris;
			}
			set
			{
				if( !Object.Equals(this.glonassEphemeris, value) )
				{
					this.glonassEphemeris = value;
					this.RaisePropertyChangedEvent("GlonassEphemeris");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IGlonassClock> glonassClock;
		public List<Alrinor.Sprout.Dom.Gnss.IGlonassClock> GlonassClock
		{
			get
			{
				return this.glonassClock;
			}
			set
			{
				if( !Object.Equals(this.glonassClock, value) )
				{
					this.glonassClock = value;
					this.RaisePropertyChangedEvent("GlonassClock");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IGalileoAlmanac> galileoAlmanac;
		public List<Alrinor.Sprout.Dom.Gnss.IGalileoAlmanac> GalileoAlmanac
		{
			get
			{
				return this.galileoAlmanac;
			}
			set
			{
				if( !Object.Equals(this.galileoAlmanac, value) )
				{
					this.galileoAlmanac = value;
					this.RaisePropertyChangedEvent("GalileoAlmanac");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IGalileoEphemeris> galileoEphemeris;
		public List<Alrinor.Sprout.Dom.Gnss.IGalileoEphemeris> GalileoEphemeris
		{
			get
			{
				return this.galileoEphemeris;
			}
			set
			{
				if( !Object.Equals(this.galileoEphemeris, value) )
				{
					this.galileoEphemeris = value;
					this.RaisePropertyChangedEvent("GalileoEphemeris");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IGalileoClock> galileoClock;
		public List<Alrinor.Sprout.Dom.Gnss.IGalileoClock> GalileoClock
		{
			get
			{
				return this.galileoClock;
			}
			set
			{
				if( !Object.Equals(this.galileoClock, value) )
				{
					this.galileoClock = value;
					this.RaisePropertyChangedEvent("GalileoClock");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IGalileoIono> galileoIono;
		public List<Alrinor.Sprout.Dom.Gnss.IGalileoIono> GalileoIono
		{
			get
			{
				return this.galileoIono;
			}
			set
			{
				if( !Object.Equals(this.galileoIono, value) )
				{
					this.galileoIono = value;
					this.RaisePropertyChangedEvent("GalileoIono");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IBeidouAlmanac> beidouAlmanac;
		public List<Alrinor.Sprout.Dom.Gnss.IBeidouAlmanac> BeidouAlmanac
		{
			get
			{
				return this.beidouAlmanac;
			}
			set
			{
				if( !Object.Equals(this.beidouAlmanac, value) )
				{
					this.beidouAlmanac = value;
					this.RaisePropertyChangedEvent("BeidouAlmanac");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IBeidouEphemeris> beidouEphemeris;
		public List<Alrinor.Sprout.Dom.Gnss.IBeidouEphemeris> BeidouEphemeris
		{
			get
			{
				return this.beidouEphemeris;
			}
			set
			{
				if( !Object.Equals(this.beidouEphemeris, value) )
				{
					this.beidouEphemeris = value;
					this.RaisePropertyChangedEvent("BeidouEphemeris");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IBeidouClock> beidouClock;
		public List<Alrinor.Sprout.Dom.Gnss.IBeidouClock> BeidouClock
		{
			get
			{
				return this.beidouClock;
			}
			set
			{
				if( !Object.Equals(this.beidouClock, value) )
				{
					this.beidouClock = value;
					this.RaisePropertyChangedEvent("BeidouClock");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IBeidouIono> beidouIono;
		public List<Alrinor.Sprout.Dom.Gnss.IBeidouIono> BeidouIono
		{
			get
			{
				return this.beidouIono;
			}
			set
			{
				if( !Object.Equals(this.beidouIono, value) )
				{
					this.beidouIono = value;
					this.RaisePropertyChangedEvent("BeidouIono");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IQzssAlmanac> qzssAlmanac;
		public List<Alrinor.Sprout.Dom.Gnss.IQzssAlmanac> QzssAlmanac
		{
			get
			{
				return this.qzssAlmanac;
			}
			set
			{
				if( !Object.Equals(this.qzssAlmanac, value) )
				{
					this.qzssAlmanac = value;
					this.RaisePropertyChangedEvent("QzssAlmanac");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IQzssEphemeris> qzssEphemeris;
		public List<Alrinor.Sprout.Dom.Gnss.IQzssEphemeris> QzssEphemeris
		{
			get
			{
				return this.qzssEphemeris;
			}
			set
			{
				if( !Object.Equals(this.qzssEphemeris, value) )
				{
					this.qzssEphemeris = value;
					this.RaisePropertyChangedEvent("QzssEphemeris");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IQzssIonoUtc> qzssIonoUtc;
		public List<Alrinor.Sprout.Dom.Gnss.IQzssIonoUtc> QzssIonoUtc
		{
			get
			{
				return this.qzssIonoUtc;
			}
			set
			{
				if( !Object.Equals(this.qzssIonoUtc, value) )
				{
					this.qzssIonoUtc = value;
					this.RaisePropertyChangedEvent("QzssIonoUtc");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IGNSSPreciseEphemeris> preciseEphemeris;
		public List<Alrinor.Sprout.Dom.Gnss.IGNSSPreciseEphemeris> PreciseEphemeris
		{
			get
			{
				return this.preciseEphemeris;
			}
			set
			{
				if( !Object.Equals(this.preciseEphemeris, value) )
				{
					this.preciseEphemeris = value;
					this.RaisePropertyChangedEvent("PreciseEphemeris");
				}
			}
		}
		private List<Alrinor.Sprout.Dom.Gnss.IGNSSGlobalRegionalIonoModel> globalRegionalIonoModels;
		public List<Alrinor.Sprout.Dom.Gnss.IGNSSGlobalRegionalIonoModel> GlobalRegionalIonoModels
		{
			get
			{
				return this.globalRegionalIonoModels;
			}
			set
			{
				if( !Object.Equals(this.globalRegionalIonoModels, value) )
				{
					this.globalRegionalIonoModels = value;
					this.RaisePropertyChangedEvent( "GlobalRegionalIonoModels" );
				}
			}
		}
		private void AddAlmanac(IGNSSAlmanac gnssAlmanac, SatelliteSystem satelliteSystem, int weekOffset, ISet<string> satellites)
		{
			var almanacDateTime = Alrinor.Sprout.Math.Units.Conversion.GPSTimeToDateTime( gnssAlmanac.WN + weekOffset, gnssAlmanac.Toa, DateTimeKind.Local );
			if( this.almanacInfoDateTime == DateTime.MinValue )
			{
				this.almanacInfoDateTime = almanacDateTime;
			}
			else if( this.almanacInfoDateTime > almanacDateTime ) 
			{
				this.almanacInfoDateTime = almanacDateTime;
			}
			var satelliteId = new GNSSSatelliteId(satelliteSystem, gnssAlmanac.SvId);
			satellites.Add(satelliteId.ToString());
		}
		private void AddAlmanac(IGlonassAlmanac gnssAlmanac, ISet<string> satellites)
		{
			var almanacDateTime = Alrinor.Sprout.Math.Units.Conversion.GPSTimeToDateTime((int)gnssAlmanac.WN, gnssAlmanac.Toa, DateTimeKind.Local);
			if (this.almanacInfoDateTime == DateTime.MinValue)
			{
				this.almanacInfoDateTime = almanacDateTime;
			}
			else if (this.almanacInfoDateTime > almanacDateTime)
			{
				this.almanacInfoDateTime = almanacDateTime;
			}
			var satelliteId = new GNSSSatelliteId(SatelliteSystem.Glonass, gnssAlmanac.SlotId);
			satellites.Add(satelliteId.ToString());
		}
		private void InitializeAlmanacInfo()
		{
			this.isAlmanacInfoInitialized = true;
			if( !this.HasAlmanacs() )
			{
				return;
			}

			var gpsSatellites = new HashSet<string>();
			var glonassSatellites = new HashSet<string>();
			var qzssSatellites = new HashSet<string>();
			var galileoSatellites = new HashSet<string>();
			var beidouSatellites = new HashSet<string>();

			if( this.GpsAlmanac != null )
			{
				foreach (var almanac in GpsAlmanac) 
				{                    
					AddAlmanac(almanac, SatelliteSystem.GPS, 0, gpsSatellites);
				}
			}
			if( this.GlonassAlmanac != null )
			{
				foreach( var almanac in GlonassAlmanac )
				{
					AddAlmanac( almanac, glonassSatellites );
				}
			}
			if( this.BeidouAlmanac != null )
			{
				foreach( var almanac in BeidouAlmanac )
				{
					AddAlmanac( almanac, SatelliteSystem.Beidou, 1356, beidouSatellites );
				}
			}
			if( this.GalileoAlmanac != null )
			{
				foreach( var almanac in GalileoAlmanac )
				{
					AddAlmanac( almanac, SatelliteSystem.Galileo, 1024, galileoSatellites );
				}
			}
			if( this.QzssAlmanac != null )
			{
				foreach( var almanac in QzssAlmanac )
				{
					AddAlmanac( almanac, SatelliteSystem.QZSS, 0, qzssSatellites );
				}
			}

			var gnssSatelliteSystem = default( SatelliteSystem );
			if( gpsSatellites.Count > 0 )
			{
				gnssSatelliteSystem |= SatelliteSystem.GPS;
			}
			if( glonassSatellites.Count > 0 )
			{
				gnssSatelliteSystem |= SatelliteSystem.Glonass;
			}
			if( beidouSatellites.Count > 0 )
			{
				gnssSatelliteSystem |= SatelliteSystem.Beidou;
			}
			if( galileoSatellites.Count > 0 )
			{
				gnssSatelliteSystem |= SatelliteSystem.Galileo;
			}
			if( qzssSatellites.Count > 0 )
			{
				gnssSatelliteSystem |= SatelliteSystem.QZSS;
			}
			this.AlmanacInfoGNSSType = gnssSatelliteSystem;
			this.AlmanacInfoNumberOfSatellites = gpsSatellites.Count + glonassSatellites.Count + qzssSatellites.Count + galileoSatellites.Count + beidouSatellites.Count;
			this.AlmanacInfoGPSSatellites = gpsSatellites.Count > 0 ? string.Join(", ", gpsSatellites) : Resources.Dash;
			this.AlmanacInfoGlonassSatellites = glonassSatellites.Count > 0 ? string.Join(", ", glonassSatellites) : Resources.Dash;
			this.AlmanacInfoBeidouSatellites = beidouSatellites.Count > 0 ? string.Join(", ", beidouSatellites) : Resources.Dash;
			this.AlmanacInfoGalileoSatellites = galileoSatellites.Count > 0 ? string.Join(", ", galileoSatellites) : Resources.Dash;
			this.AlmanacInfoQzssSatellites = qzssSatellites.Count > 0 ? string.Join(", ", qzssSatellites) : Resources.Dash;
			this.RaisePropertyChangedEvent("AlmanacInfoDateTime");
		}
		private bool isAlmanacInfoInitialized;
		private void InitializeGNSSPreciseEphemerisInfo()
		{
			this.isGNSSPreciseEphemerisInfoInitialized = true;
			if( this.PreciseEphemeris == null )
			{
				return;
			}

			var gpsSatellites = new HashSet<string>();
			var glonassSatellites = new HashSet<string>();
			var qzssSatellites = new HashSet<string>();
			var galileoSatellites = new HashSet<string>();
			var beidouSatellites = new HashSet<string>();
			var uniqueSatellites = new HashSet<GNSSSatelliteId>();
				
			var gnssSatelliteSystem = default( SatelliteSystem );
			foreach( var ephemeris in PreciseEphemeris )
			{
				switch( ephemeris.SatelliteId.System )
				{
					case SatelliteSystem.GPS:
						gnssSatelliteSystem |= SatelliteSystem.GPS;
						gpsSatellites.Add( ephemeris.SatelliteId.ToString() );
						break;
					case SatelliteSystem.QZSS:
						gnssSatelliteSystem |= SatelliteSystem.QZSS;
						qzssSatellites.Add( ephemeris.SatelliteId.ToString() );
						break;
					case SatelliteSystem.Beidou:
						gnssSatelliteSystem |= SatelliteSystem.Beidou;
						beidouSatellites.Add( ephemeris.SatelliteId.ToString() );
						break;
					case SatelliteSystem.Galileo:
						gnssSatelliteSystem |= SatelliteSystem.Galileo;
						galileoSatellites.Add( ephemeris.SatelliteId.ToString() );
						break;
					case SatelliteSystem.Glonass:
						gnssSatelliteSystem |= SatelliteSystem.Glonass;
						glonassSatellites.Add( ephemeris.SatelliteId.ToString() );
						break;
				}
				if (this.gnssPreciseEphemerisInfoDateTime == DateTime.MinValue)
				{
					this.GNSSPreciseEphemerisInfoDateTime = Alrinor.Sprout.Math.Units.Conversion.GPSTimeToDateTime(ephemeris.WN, ephemeris.Toe, DateTimeKind.Local);
				}
				uniqueSatellites.Add( ephemeris.SatelliteId );
			}
			this.GNSSPreciseEphemerisInfoGNSSType = gnssSatelliteSystem;
			this.GNSSPreciseEphemerisInfoNumberOfSatellites = uniqueSatellites.Count;
			this.GNSSPreciseEphemerisInfoGPSSatellites = gpsSatellites.Count > 0 ? string.Join(", ", gpsSatellites) : Resources.Dash;
			this.GNSSPreciseEphemerisInfoGlonassSatellites = glonassSatellites.Count > 0 ? string.Join(", ", glonassSatellites) : Resources.Dash;
			this.GNSSPreciseEphemerisInfoBeidouSatellites = beidouSatellites.Count > 0 ? string.Join(", ", beidouSatellites) : Resources.Dash;
			this.GNSSPreciseEphemerisInfoGalileoSatellites = galileoSatellites.Count > 0 ? string.Join(", ", galileoSatellites) : Resources.Dash;
			this.GNSSPreciseEphemerisInfoQzssSatellites = qzssSatellites.Count > 0 ? string.Join(", ", qzssSatellites) : Resources.Dash;
		}
		private bool isGNSSPreciseEphemerisInfoInitialized;
		public GNSSMessageGroupViewModel( GNSSMessageGroup boxedObject ) : this()
		{
			if( boxedObject == null ) throw new ArgumentNullException( "boxedObject" );
			
			BoxedObject = boxedObject;
		}
		
		protected GNSSMessageGroupViewModel() : base()
		{
		}
		
		public bool Equals( IGNSSMessageGroup other ) => GNSSMessageGroupMetadata.AreEqual( this, other );
	}
}

using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// Epsg Area
    /// </summary>
    public sealed partial class EpsgArea
    {
        #region Field member variables
        /// <summary>
        /// Fields are never validated or set beyond their type defaults, so an unset instance holds
        /// 0, false, null and DateTime.MinValue.
        /// </summary>
        private int _areaCode; 
        /// <summary>
        /// The four bounds are stored exactly as given, and nothing here checks that south is not
        /// above north or that east lies east of west.
        /// </summary>
        private double _areaEastBoundLon; 
        private string _areaName; 
        private double _areaNorthBoundLat; 
        private string _areaOfUse; 
        private string _areaPolygonFileRef;
        /// <summary>
        /// No range check is made, so a value outside -90 to 90 is kept as it is and any check
        /// falls to the caller.
        /// </summary>
        private double _areaSouthBoundLat; 
        /// <summary>
        /// West may be numerically greater than east for an area crossing the antimeridian, and
        /// this class does nothing to reject or reorder that case.
        /// </summary>
        private double _areaWestBoundLon; 
        /// <summary>
        /// This is held as a string here, while EpsgChange keeps its ChangeId as a double, so
        /// matching the two needs a conversion.
        /// </summary>
        private string _changeId;
        private string _dataSource; 
        private bool _deprecated;
        private string _informationSource; 
        private string _isoA2Code; 
        private string _isoA3Code;
        /// <summary>
        /// A numeric country code stored as int drops leading zeros, so a code written as 040 comes
        /// back as 40.
        /// </summary>
        private int _isoNCode; 
        private string _remarks;
        /// <summary>
        /// When no revision date is given this stays DateTime.MinValue, not null, so callers cannot
        /// tell a missing date from a real one by a null test.
        /// </summary>
        private DateTime _revisionDate;
        #endregion

        #region Public Properties

        /// <summary>
        /// Get or set area code
        /// </summary>
        public int AreaCode
        {
            get { return _areaCode; }
            set { _areaCode = value; }
        }

        /// <summary>
        /// Get or set area east bound longitude
        /// </summary>
        public double AreaEastBoundLon
        {
            get { return _areaEastBoundLon; }
            set { _areaEastBoundLon = value; }
        }

        /// <summary>
        /// Get or set area name
        /// </summary>
        public string AreaName
        {
            get { return _areaName; }
            set { _areaName = value; }
        }

        /// <summary>
        /// Get or set area north bound latitude
        /// </summary>
        public double AreaNorthBoundLat
        {
            get { return _areaNorthBoundLat; }
            set { _areaNorthBoundLat = value; }
        }

        /// <summary>
        /// Get or set area of use
        /// </summary>
        public string AreaOfUse
        {
            get { return _areaOfUse; }
            set { _areaOfUse = value; }
        }

        /// <summary>
        /// Get or set area polygon file reference
        /// </summary>
        public string AreaPolygonFileRef
        {
            get { return _areaPolygonFileRef; }
            set { _areaPolygonFileRef = value; }
        }

        /// <summary>
        /// Get or set area south bound latitude
        /// </summary>
        public double AreaSouthBoundLat
        {
            get { return _areaSouthBoundLat; }
            set { _areaSouthBoundLat = value; }
        }

        /// <summary>
        /// Get or set area west bound longitude
        /// </summary>
        public double AreaWestBoundLon
        {
            get { return _areaWestBoundLon; }
            set { _areaWestBoundLon = value; }
        }

        /// <summary>
        /// Get or set change id
        /// </summary>
        public string ChangeId
        {
            get { return _changeId; }
            set { _changeId = value; }
        }

        /// <summary>
        /// Get or set  data source 
        /// </summary>
        public string DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        /// <summary>
        /// Get or set deprecated
        /// </summary>
        public bool Deprecated
        {
            get { return _deprecated; }
            set { _deprecated = value; }
        }

        /// <summary>
        /// Get or set information source
        /// </summary>
        public string InformationSource
        {
            get { return _informationSource; }
            set { _informationSource = value; }
        }

        /// <summary>
        /// Get or set iso A2 code
        /// </summary>
        public string IsoA2Code
        {
            get { return _isoA2Code; }
            set { _isoA2Code = value; }
        }

        /// <summary>
        /// Get or set iso A3 code
        /// </summary>
        public string IsoA3Code
        {
            get { return _isoA3Code; }
            set { _isoA3Code = value; }
        }

        /// <summary>
        /// Get or set iso N code
        /// </summary>
        public int IsoNCode
        {
            get { return _isoNCode; }
            set { _isoNCode = value; }
        }

        /// <summary>
        /// Get or set remarks
        /// </summary>
        public string Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }

        /// <summary>
        /// Get or set revision date
        /// </summary>
        public DateTime RevisionDate
        {
            get { return _revisionDate; }
            set { _revisionDate = value; }
        } 
        #endregion

        #region Constructors
        /// <summary>
        /// Default initializes a new instance of the <see cref="EpsgArea"/> class.
        /// </summary>
        public EpsgArea()
        {
            // No implementation 
            // The constructor is included for documentation purpose only
            // Default constructors are automatically generated by the C# compiler
        } 
        #endregion
    }
}

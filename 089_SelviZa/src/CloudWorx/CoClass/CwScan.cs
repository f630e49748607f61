namespace SelviZa.CloudWorx.CoClass
{
	using System.Runtime.InteropServices;
	
	using SelviZa.CloudWorx.Interface;
	using SelviZa.CloudWorx.Cyclone;
	using SelviZa.CloudWorx.Cyclone.Com;

	/// <summary>
	/// Enables access to a ICwScan object. Where a ICwScan object represents the metadata about a scan from a range
    /// image which was used to create the project.
	/// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwScan))]
    public class CwScan : ICwScan {

        private readonly string _Name;
        private readonly long _NumberOfPoints;
        private readonly int _Rows;
        private readonly int _Columns;
        private readonly CwBox3D _PolarRange;
        private readonly bool _IsVisible;
        private readonly bool _IsUnified;

        /// <summary>
        /// Kept only so ScanRef can give the database reference; the other values are copied once
        /// in the constructor.
        /// </summary>
        private readonly CmScan _CycloneScan;

        /// <summary>
        /// Constructs C# instance of CwScan.
        /// </summary>
        /// <param name="scan"></param>
        public CwScan(CmScan scan) {
            // The scan must not be null here, since every field is read from it at once.
            _CycloneScan = scan;

            // cache all the values
            _Name = _CycloneScan.Name;
            _NumberOfPoints = _CycloneScan.PointCount;

            _Rows = _CycloneScan.Row;
            _Columns = _CycloneScan.Column;

            // The polar range is converted to CloudWorx corners once, so later changes to the
            // Cyclone scan are not seen.
            var la = _CycloneScan.PolarRange;
            _PolarRange = new CwBox3D(
                CwConvert.TOCW(la.MinCorner),
                CwConvert.TOCW(la.MaxCorner)
            );
            _IsVisible = _CycloneScan.IsVisible;
            _IsUnified = _CycloneScan.IsUnified;
        }

        /// <summary>
        /// Gets the scan name.
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
        }

        /// <summary>
        /// Gets the total number of points and illegal points in the scan including translucent duplicates.
        /// </summary>
        public long NumberOfPoints
        {
            get
            {
                return _NumberOfPoints;
            } 
        }
        
        /// <summary>
        /// Gets, the number of rows and columns in the scan.
        /// </summary>
        public CwGridDimension RowsColumns
        {
            get
            {
                // A new dimension value is built from the cached counts on each read.
                return new CwGridDimension(this._Rows, this._Columns);
            }
        }

        /// <summary>
        /// Gets the polar range of the scan.
        /// </summary>
        public CwBox3D PolarRange
        {
            get
            {
                return _PolarRange; 
            }
        }

	    /// <summary>
        /// Gets a bool indicating if the scan is visible.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _IsVisible;
            }
        }

        /// <summary>
        /// Gets a bool indicating if the scan is unified.
        /// </summary>
        public bool IsUnified
        {
            get
            {
                return _IsUnified;
            }
        }

        public CmDbRef ScanRef
        {
            get
            {
                // A null scan yields an empty reference instead of throwing.
                return _CycloneScan != null ? _CycloneScan.Ref : new CmDbRef();
            }
        }
        /// <summary>
        /// Gets an int array representing the internal database reference.
        /// </summary>
        /// <returns>An int array.</returns>
        public int[] GetDbRef() {
            // The reference is converted to an int array so COM clients can hold it without
            // Cyclone types.
            return CwDbUtility.GetDbRef(ScanRef); 
        }
    }
}

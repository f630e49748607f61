using System;

using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Lightweight class that directly encapsulates scan attributes
	/// returned by com interface.
	/// </summary>
	public class CmScan : ICmSortable, ICmScan
	{
		private readonly CmDbRef _Ref;
		private readonly string _Name;
		private readonly int _Row;
		private readonly int _Column;
		private readonly long _PointCount;
        private Vector3D _MinPolar = Vector3D.ZeroVector;
        private Vector3D _MaxPolar = Vector3D.ZeroVector;
		private bool _IsVisible;
	    private bool _IsUnified;

		/// <summary>
		/// A new scan always starts as not unified; only SetUnified changes that.
		/// </summary>
		public CmScan(CmDbRef scanRef, string name, int row, int col, long npoints, bool visible)
		{
			_Ref = scanRef;
			_Name = name;
			_Row = row;
			_Column = col;
			_PointCount = npoints;
			_IsVisible = visible;
		    _IsUnified = false;
		}

		/// <summary>
		/// Sorting and lookup use the database reference, so the key agrees with equality.
		/// </summary>
		public IComparable Key
		{
			get { return _Ref; }
		}

		/// <summary>
		/// Scan CmDbRef
		/// </summary>
		public CmDbRef Ref
		{
			get { return _Ref; }
		}

		/// <summary>
		/// Name label of scan
		/// </summary>
		public string Name
		{
			get { return _Name; }
		}

		/// <summary>
		/// Point matrix row dimension of scan
		/// </summary>
		public int Row
		{
			get { return _Row; }
		}

		/// <summary>
		/// Point matrix column dimension of scan
		/// </summary>
		public int Column
		{
			get { return _Column; }
		}

		/// <summary>
		/// Number of scan points
		/// </summary>
		public long PointCount
		{
			get { return _PointCount; }
		}

		/// <summary>
		/// Visibility attribute
		/// </summary>
		public bool IsVisible
		{
			get { return _IsVisible; }
			set { _IsVisible = value; }
		}

	    public bool IsUnified
	    {
	        get { return _IsUnified; }
	    }

	    /// <summary>
		/// Scan's axis aligned bounding box in spherical coordinates
		/// </summary>
		public CmBbox3d PolarRange
		{
            // Built fresh on each read from the stored bounds, which stay zero until SetPolarRange
            // is called.
            get { return new CmBbox3d((Point3D)_MinPolar, (Point3D)_MaxPolar); }
		}

        /// <summary>
        /// Polar bounds store the two angles in X and Y and range in Z, so the argument order
        /// differs from the stored order.
        /// </summary>
        public void SetPolarRange(double minRange, double maxRange, double minS, double maxS, double minF, double maxF)
        {
            this._MinPolar.X = minS;
            this._MinPolar.Y = minF;
            this._MinPolar.Z = minRange;
            this._MaxPolar.X = maxS;
            this._MaxPolar.Y = maxF;
            this._MaxPolar.Z = maxRange;
        }


        public void SetVisible(bool visible)
        {
            _IsVisible = visible;
        }
        public void SetUnified(bool unified)
        {
            _IsUnified = unified;
        }
        #region operators

        public static bool operator ==(CmScan a, CmScan b)
        {
            // Casting to object compares references, so these checks never re-enter this operator;
            // null on both sides counts as equal.
            if (a as object == b as object) return true;
            if (a as object == null) return false;
            if (b as object == null) return false;
            // Two instances read separately from the interface are equal when they share a
            // database reference, whatever their name, counts or visibility.
            return a._Ref == b._Ref;
        }

        public static bool operator !=(CmScan a, CmScan b)
        {
            return !(a == b);
        }

        #endregion operators
    }
}

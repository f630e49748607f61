using System;

using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Lightweight class that directly encapsulates scanner attributes
	/// returned by com interface.
	/// </summary>
	public class CmScanner : ICmSortable, ICmScanner
	{
		private readonly CmDbRef _Ref;
		private readonly CmDbRef _ScanWorldRef;
		private readonly string _ScanWorldName;
		private string _Name;
		private int _Make;
		private int _Model;
		private int _Address;
		private CmRigidTxf _Txf;
		private double _MinDistance;
		private double _MaxDistance;
		private double _HorFov;
		private double _VerFov;
		private bool _FovVisible;
		private int _FovColor;

		public CmScanner(
			CmDbRef scanWorldRef, CmDbRef scannerRef, string scanWorldName,
			string name, int make, int model, int addr)
		{
			_ScanWorldRef = scanWorldRef;
			_Ref = scannerRef;
			_ScanWorldName = scanWorldName;
			_Name = name;
			_Make = make;
			_Model = model;
			_Address = addr;
			// Defaults of 0.5 and 100 stand until SetDistance is called; neither setter checks
			// that min stays below max.
			_MinDistance = 0.5;
			_MaxDistance = 100.0;
			// Both fields of view default to the same value in radians, about 40 degrees, until
			// SetFov replaces them.
			_HorFov = _VerFov = 0.6981317007977778;
			_FovVisible = false;
			// Default colour is 12 shifted into the bits from 4096 upward.
			_FovColor = 12 * 4096;
			_Txf = new CmRigidTxf();
		}

		public IComparable Key
		{
			get { return _Ref; }
		}

		/// <summary>
		/// Scanner CmDbRef
		/// </summary>
		public CmDbRef Ref
		{
			get { return _Ref; }
		}

		/// <summary>
		/// Scan world CmDbRef
		/// </summary>
		public CmDbRef ScanWorldRef
		{
			get { return _ScanWorldRef; }
		}

		/// <summary>
		/// Name of scan world containing scanner
		/// </summary>
		public string ScanWorldName
		{
			get { return _ScanWorldName; }
		}

		/// <summary>
		/// Name of scanner
		/// </summary>
		public string Name
		{
			get { return _Name; }
		}

		/// <summary>
		/// Sensor classification identifier
		/// </summary>
		public int Make
		{
			get { return _Make; }
		}

		/// <summary>
		/// Sensor model identifier
		/// </summary>
		public int Model
		{
			get { return _Model; }
		}

		/// <summary>
		/// Sensor address attribute
		/// </summary>
		public int Address
		{
			get { return _Address; }
		}

		/// <summary>
		/// Scanner attachment rigid transform
		/// </summary>
		public CmRigidTxf Txf
		{
			// Returns the stored instance itself, so callers that change it also change this
			// scanner.
			get { return _Txf; }
		}

		/// <summary>
		/// Scanner minimum measurement distance
		/// </summary>
		public double MinDistance
		{
			get { return _MinDistance; }
		}

		/// <summary>
		/// Scanner maximum measurement distance
		/// </summary>
		public double MaxDistance
		{
			get { return _MaxDistance; }
		}

		/// <summary>
		/// Scanner horizontal field of view in radians
		/// </summary>
		public double HorFov
		{
			get { return _HorFov; }
		}

		/// <summary>
		/// Scanner vertical field of view in radians
		/// </summary>
		public double VerFov
		{
			get { return _VerFov; }
		}

		/// <summary>
		/// Overrides scanner fov with given visibility and color
		/// </summary>
		public bool FovVisible
		{
			get { return _FovVisible; }
			set { _FovVisible = value; }
		}

		/// <summary>
		/// Overrides scanner fov with given visibility and color
		/// </summary>
		public int FovColor
		{
			get { return _FovColor; }
			set { _FovColor = value; }
		}


		/// <summary>
		/// Replaces name and sensor identity but keeps the references and scan world name, which
		/// are fixed once built.
		/// </summary>
		public void SetScannerSpec(string name, int make, int model, int address)
		{
			_Name = name;
			_Make = make;
			_Model = model;
			_Address = address;
		}

		public void SetTransform(CmRigidTxf txf)
		{
			// Copies the given transform, so later changes to the caller's object do not reach
			// this scanner.
			_Txf = new CmRigidTxf(txf);
		}

		public void SetDistance(double minDistance, double maxDistance)
		{
			_MinDistance = minDistance;
			_MaxDistance = maxDistance;
		}

		public void SetFov(double horFov, double verFov)
		{
			_HorFov = horFov;
			_VerFov = verFov;
		}

		/// <summary>
		/// Sets the visibility flag and colour together; the FovVisible and FovColor setters change
		/// them one at a time.
		/// </summary>
		public void SetFovOverride(bool fov_visible, int fov_color)
		{
			_FovVisible = fov_visible;
			_FovColor = fov_color;
		}

		#region operators

		public static bool operator ==(CmScanner a, CmScanner b)
		{
			if (a as object == b as object)
				return true;
			if (a as object == null)
				return false;
			if (b as object == null)
				return false;

			// Equality uses only the scanner reference, not the scan world reference or any spec
			// value.
			return a._Ref == b._Ref;
		}

		public static bool operator !=(CmScanner a, CmScanner b)
		{
			return !(a == b);
		}

		#endregion
	}
}

using System;

using EvraVan;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CycloneModel.Geometry;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// A collection of project level preferences
	/// </summary>
	public class CmPreferences
	{
		#region op
		private readonly CmProject _Owner;
		public CmProject Owner { get { return _Owner; } }

		//
		// Display related
		//
		/// <summary>
		/// Default point display in any view
		/// True to show the points
		/// </summary>
		public Int32 DispPoint
		{
			get { return _DispPoint; }
			set { _DispPoint = value; }
		}

		/// <summary>
		/// Default clash marker display in any view
		/// True to show the clash markers
		/// </summary>
		public Int32 DispClash
		{
			get { return _DispClash; }
			set { _DispClash = value; }
		}

		/// <summary>
		/// Default screen space point color
		/// </summary>
		public RGBA PixColor
		{
			get { return _PixColor; }
			set { _PixColor = value; }
		}

		/// <summary>
		/// Default screen space point size (in pixel)
		/// </summary>
		public Int32 PixSize
		{
			get { return _PixSize; }
			set { _PixSize = value; }
		}

		/// <summary>
		/// Default LOD error multiplier. Bigger value means higher LOD detail.
		/// </summary>
		public Double LodErrMul
		{
			get { return _LodErrMul; }
			set { _LodErrMul = value; }
		}

		//
		// Scanner device related
		//
		/// <summary>
		/// Default spacing between adjacent scan points
		/// </summary>
		public double PointSpacing
		{
			// Stored in database units and exposed in project units: with Scale 1000, the stored
			// 1e-3 reads as 1.0.
			get { return _PointSpacing * _Owner.Scale; }
			// Dividing by Scale keeps the stored value in database units; a zero Scale would give
			// infinity.
			set { _PointSpacing = value / _Owner.Scale; }
		}

		/// <summary>
		/// Default scanner error (distance between actual measured surface and scan points)
		/// </summary>
		public double ScannerError
		{
			// Same unit conversion as PointSpacing: stored in database units, scaled on read and
			// write.
			get { return _ScannerError * _Owner.Scale; }
			set { _ScannerError = value / _Owner.Scale; }
		}

		//
		// Point storage
		//
		/// <summary>
		/// The policy of storage workload regeneration/re-organization
		/// </summary>
		public Int32 RegenPolicy
		{
			get { return _RegenPolicy; }
			set { _RegenPolicy = value; }
		}

		/// <summary>
		/// The factor controlling the degree of storage workload regeneration/re-organization
		/// </summary>
		public Int32 RegenFactor
		{
			get { return _RegenFactor; }
			set { _RegenFactor = value; }
		}
		#endregion

		#region member variables
		// Only for backward compatibility
		private Int32 _DispPoint = 1;
		private Int32 _DispClash = 1;
		private Double _LodErrMul = 1.0;

		/// <summary>
		/// Screen space pixel color
		/// </summary>
		private RGBA _PixColor = new RGBA(255, 0, 255);
		/// <summary>
		/// Screen space pixel size
		/// </summary>
		private Int32 _PixSize = 2;
		/// <summary>
		/// ScanSpacing: 1mm @ 50m
		/// </summary>
		private double _PointSpacing = 1e-3;
		/// <summary>
		/// Scan Error: +-6mm @ 50m
		/// </summary>
		private double _ScannerError = 6e-3;
		/// <summary>
		/// Storage management policy of the project
		/// </summary>
		private Int32 _RegenPolicy = 0;
		/// <summary>
		/// Storage management policy factor of the project
		/// </summary>
		private Int32 _RegenFactor = 1;
		#endregion

		public CmPreferences(CmProject owner)
		{
			_Owner = owner;
		}

		/// <summary>
		/// Read project preferences data from the project's underlying cyclone database
		/// </summary>
		public void ReadFromCycloneDb()
		{
		}
	}
}

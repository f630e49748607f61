namespace SelviZa.CloudWorx.Cyclone
{
	using System;
	using System.Collections.Generic;

	using SelviZa.PrivateUtilities;
	using SelviZa.CloudWorx.Cyclone.Com;

	using SelviZa.CycloneModel.Core;
	using SelviZa.LinearAlgebra;

	/// <summary>
	/// A <see cref="CmClipManager"/> object manages a clipping list.
	/// </summary>
	public class CmClipManager : ICmClipping, ICmClipTool
	{
		#region Private Members

		/// <summary>
		/// A missing clipping can be empty but never null; an empty manager contains every point.
		/// </summary>
		private readonly List<ICmClipping> _Clippings = new List<ICmClipping>(32);
		private readonly CmProject _Owner;
		private string _Name;
		private bool _IsComplex;

		#endregion

		#region Public Properties

		/// <summary>
		/// Project that the object belongs to.
		/// </summary>
		public CmProject Owner
		{
			get { return _Owner; }
		}

		/// <summary>
		/// Name of the entry.
		/// </summary>
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		/// <summary>
		/// Number of <see cref="ICmClipping"/> objects.
		/// </summary>
		public int Count
		{
			get { return _Clippings.Count; }
		}

		/// <summary>
		///  Gets a clipping object in the manager.
		/// </summary>
		/// <param name="index">an index value</param>
		/// <returns></returns>
		public ICmClipping this[int index]
		{
			get { return _Clippings[index]; }
		}

		/// <summary>
		/// Gets a clipping object collection in the manager.
		/// </summary>
		public List<ICmClipping> Clippings
		{
			get { return _Clippings; }
		}

		/// <summary>
		/// Checks for single slice model.
		/// </summary>
		public bool IsSingleSlice
		{
			get
			{
				// Only an empty manager or a single cut plane with positive thickness counts as a
				// single slice.
				if (_IsComplex) return false;
				if (_Clippings.Count > 1) return false;
				if (Clippings.Count == 0) return true;
				if (!(_Clippings[0] is CmCutPlane)) return false;
				return ((CmCutPlane) _Clippings[0]).Thickness > 0;
			}
		}

		#endregion

		#region Constructors & Destructors

		public CmClipManager(CmProject owner)
		{
			_Owner = owner;
			_Name = "Noname";
		}

		public CmClipManager(CmClipManager other)
		{
			_Owner = other._Owner;
			_Name = other._Name;
			// A shallow copy: the list is new, but the clipping objects are shared with the
			// source.
			_Clippings = new List<ICmClipping>(other._Clippings);
			_IsComplex = other._IsComplex;
		}

		#endregion

		#region Data Set/Get Functions

		/// <summary>
		///  Releases clipping object.
		/// </summary>
		public void Clear()
		{
			_Clippings.Clear();
			_IsComplex = false;
		}

		/// <summary>
		/// Adds a clipping object into the manager.
		/// </summary>
		/// <param name="clipping">a clipping object</param>
		public void Add(ICmClipping clipping)
		{ 
			_Clippings.Add(clipping); // Add clipping to the objects
			// The flag is sticky; once a non-planar clipping is added, IsPlanar stays false until
			// Clear.
			_IsComplex |= !clipping.IsPlanar;
		}

		/// <summary>
		/// Makes clip mager from current clippings in the Cyclone db.
		/// </summary>
		public void ReadFromCycloneDb()
		{ 
			_Name = "~Cyclone";

			Clear(); // Clears existing CmClippin objects.

			// These two are added directly, not through Add, so they do not change _IsComplex.
			if (Owner.LimitBoxes.HasActiveLimitBox)
				_Clippings.Add(new CmLimitBox(Owner.LimitBoxes.ActiveLimitBox));

			if (Owner.CutPlanes.HasActiveCutPlane)
				_Clippings.Add(new CmCutPlane(Owner.CutPlanes.ActiveCutPlane));

			// If any regions defined, then add
			if (Owner.HideRegions.Count > 0)
			{
				foreach (ICmClipping clip in Owner.HideRegions.GetHideRegions())
					Add(clip);
			}
		}
        #endregion

		#region ICmClipping Members

		public bool IsPlanar
		{
			get { return !_IsComplex; }
		}

		public ICollection<CmPlane> GetPlanes()
		{
			CmLog.WriteLine("ClipManager.GetPlanes works on {0} clippings.", _Clippings.Count);

			List<CmPlane> planes = new List<CmPlane>();
			foreach (ICmClipping clipping in _Clippings)
			{
				ICollection<CmPlane> pp = clipping.GetPlanes();
				if (pp != null)
				{
					planes.AddRange(pp);
					CmLog.WriteLine("  Add {0} planes from [{1}]", pp.Count, clipping.Name);
				}
			}
			
			return planes;
		}

		public bool Contains(Point3D point)
		{
			foreach (ICmClipping clipping in _Clippings)
			{
				// A point must lie inside every clipping, so the clippings act as an intersection.
				if (!clipping.Contains(point)) return false;
			}
			return true;
		}

		public int Intersects(CmBbox3d box)
		{
			// -1: box is outside clipping area
			// +1: box is inside clipping area
			//  0: box is clipped at the bound

			foreach (ICmClipping clipping in _Clippings)
			{
				// The first result that is not fully inside wins, so an earlier 0 hides a later
				// -1.
				int result = clipping.Intersects(box);
				if (result == -1 || result == 0)
					return result;
			}

			// An empty manager reports every box as inside.
			return 1;
		}

		public void MakeSpatialFilter(EvraVan.ICyComSpatialFilter iSpatialFilter, CmRigidTxf invViewTxf)
		{
			// Planes from all clippings are appended, so the filter gets them all together.
			ICollection<CmPlane> planes = GetPlanes();
			if (planes == null)
				return;

			CmLog.WriteLine("ClipManager.MakeSpatialFilter got {0} planes.", planes.Count);

			try
			{
				foreach (CmPlane plane in planes)
				{
					// Convert local (world) coordinate to local unit coordinate
					Point3D p = invViewTxf*plane.PlaneOrigin;
					// Only the origin is divided by Scale below; a direction is unchanged by
					// scaling.
					Vector3D n = invViewTxf*plane.Normal;

					// Convert local unit to the Cyclone db unit
					p = p/Owner.Scale;

					EvraVan.S_CyPlane sPlane;
					sPlane.mPxOrigin = p.X;
					sPlane.mPyOrigin = p.Y;
					sPlane.mPzOrigin = p.Z;
					sPlane.mDxNorm = n.X;
					sPlane.mDyNorm = n.Y;
					sPlane.mDzNorm = n.Z;
				
					iSpatialFilter.AddClipPlaneEx(ref sPlane);
				}
			}
			catch (Exception e)
			{
				// A failure midway leaves the filter holding the planes already added.
				CmLog.WriteException("Exception in ClipManager.MakeSpatialFilter.", e);
			}
		}

		#endregion
	}
}

using System;

using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Lightweight class that directly encapsulates scan world attributes
	/// returned by com interface.
	/// </summary>
	public class CmScanWorld : ICmSortable, ICmScanWorld
	{
		private readonly CmDbRef _Ref;
		private readonly string _Name;
		private readonly CmRigidTxf _Txf;

		public CmScanWorld(CmDbRef scanWorldRef, string name, CmRigidTxf txf)
		{
			_Ref = scanWorldRef;
			_Name = name;
			// Keeps its own copy of the transform, so the caller may reuse or change the one it
			// passed.
			_Txf = new CmRigidTxf(txf);
		}

		public IComparable Key
		{
			get { return _Ref; }
		}

		/// <summary>
		/// Scan world CmDbRef
		/// </summary>
		public CmDbRef Ref
		{
			get { return _Ref; }
		}

		/// <summary>
		/// Name of scan world
		/// </summary>
		public string Name
		{
			get { return _Name; }
		}

		/// <summary>
		/// Scan world rigid transform with respect to parent database
		/// </summary>
		public CmRigidTxf Txf
		{
			get { return _Txf; }
		}

		#region operators

		public static bool operator ==(CmScanWorld a, CmScanWorld b)
		{
			if (a as object == b as object)
				return true;
			if (a as object == null)
				return false;
			if (b as object == null)
				return false;

			// Scan worlds are equal when their database references match, whatever their name or
			// transform.
			return a._Ref == b._Ref;
		}

		public static bool operator !=(CmScanWorld a, CmScanWorld b)
		{
			return !(a == b);
		}

		#endregion
	}
}

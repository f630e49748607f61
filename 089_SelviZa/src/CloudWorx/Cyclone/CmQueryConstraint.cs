/*
 * Extends the clip manager with query limits: a count limit, cache-only and visible-only flags, a
 * minimum spacing and a density reduction level. A new constraint starts with zero limits and both
 * flags set to true. The copy constructor passes the source to the base and then copies these
 * value fields, so later changes to the copy leave the source's limits unchanged.
 */
using System;
using EvraVan;

#region from CmQueryConstraint.cpp
namespace SelviZa.CloudWorx.Cyclone
{
	public class CmQueryConstraint : CmClipManager
	{
		private Int32 _CountLimit;
		private bool _CacheOnly;
		private bool _VisibleOnly;

		// for spatial querying
		private Double _MinSpacing;
		private Int32 _DensityReductionLevel;

		public CmQueryConstraint(CmProject owner)
			: base(owner)
		{
			_CountLimit = 0;
			_CacheOnly = true;
			_VisibleOnly = true;

			_MinSpacing = 0;
			_DensityReductionLevel = 0;
		}

		public CmQueryConstraint(CmQueryConstraint other)
			: base(other)
		{
			_CountLimit = other._CountLimit;
			_CacheOnly = other._CacheOnly;
			_VisibleOnly = other._VisibleOnly;

			_MinSpacing = other._MinSpacing;
			_DensityReductionLevel = other._DensityReductionLevel;
		}

		public Int32 CountLimit { get { return _CountLimit; } set { _CountLimit = value; } }
		public bool CacheOnly { get { return _CacheOnly; } set { _CacheOnly = value; } }
		public Double MinSpacing { get { return _MinSpacing; } set { _MinSpacing = value; } }
		public Int32 DensityReductionLevel { get { return _DensityReductionLevel; } set { _DensityReductionLevel = value; } }
		public bool VisibleOnly { get { return _VisibleOnly; } set { _VisibleOnly = value; } }
	}
}
#endregion

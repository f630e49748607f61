using System.Collections.Generic;
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// CwNeighborScanWorldEnumerator implements ICwScanWorldEnumerator interface which is used in CwProject. 
	/// It defines customized iterator method NET objects.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ICwScanWorldEnumerator))]
	class CwNeighborScanWorldEnumerator : ICwScanWorldEnumerator
	{
		private readonly CwTruSpaceSetup _Owner;
		private int _Current;
		private readonly CmScanWorlds _CycloneScanWorlds;
		private readonly IList<ICwScanWorldWithTransform> _NeighborScanWorlds;
		private readonly int _ScanWorldCount;

		/// <summary>
		/// Constructor for Neighbor scan world enumerator
		/// </summary>
		/// <param name="owner">The Truspace setup</param>
		/// <param name="point">The 3D point</param>
		/// <param name="range">The range</param>
		public CwNeighborScanWorldEnumerator(CwTruSpaceSetup owner, Point3D point, double range)
		{
			_Owner = owner;
			
			if(_Owner.CycloneSetup != null)
			{
				_CycloneScanWorlds = _Owner.CycloneSetup.Owner.ScanWorlds;
				IList<CmScanWorld> cycloneScanWorlds;
				// Asks for at most 8 neighbouring scan worlds within range of the point. The
				// returned count, not the list length, bounds the copy loop and the iteration.
				int cycloneCount = _Owner.CycloneSetup.EnumNearScanWorlds(point, range, 8, out cycloneScanWorlds);
				_NeighborScanWorlds = new List<ICwScanWorldWithTransform>(cycloneCount);
				for(int i = 0; i < cycloneCount; i++)
				{
					_NeighborScanWorlds.Add(new CwScanWorldWithTransform(_CycloneScanWorlds, cycloneScanWorlds[i]));
				}
				_ScanWorldCount = cycloneCount;
			}
			else
			{
				// Without a Cyclone setup the neighbour list stays null. A zero count keeps
				// Current and MoveNext from ever indexing it.
				_ScanWorldCount = 0;
			}

			// Starts before the first element, so the first MoveNext lands on index 0.
			Reset();
		}

		#region ICwScanWorldEnumerator Members

		/// <summary>
		///  Returns the element in the collection at the current iterator position
		/// </summary>
		public ICwScanWorldWithTransform Current
		{
			get
			{
				// Before the first MoveNext and after the last one, Current yields null instead of
				// throwing.
				return _Current < 0 || _Current >= _ScanWorldCount ? null : _NeighborScanWorlds[_Current];
			}
		}
		/// <summary>
		/// Move iterator's position forword.
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			_Current++;
			return (_Current < _ScanWorldCount);
		}

		/// <summary>
		/// Reset the iterator's position
		/// </summary>
		public void Reset()
		{
			_Current = -1;
		}
		#endregion
	}
}

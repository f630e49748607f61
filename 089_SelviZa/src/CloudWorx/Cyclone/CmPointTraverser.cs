/*
 * Holds the state for walking the project's point blocks under a query constraint, copying the
 * constraint's clipping, density and visibility settings at construction. Points are staged in a
 * fixed 3000-point CmPointTraverserBuffer, and Current reads the buffer slot at _CurrentInBuffer.
 * Reset rewinds the block, index and buffer positions. CmPointTraverserEnumerable wraps a single
 * traverser for foreach use.
 */
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	#region CmPointTraverser
	
	public partial class CmPointTraverser : ICmPointTraverser
	{
		#region Fields
		private readonly CmProject _Owner;
		private readonly CmQueryConstraint _Constraint;
		private readonly bool _HasSpatialFilter;
		private readonly double _MinSpacing;
		private readonly bool _VisibleOnly;
		private readonly int _LevelsBack;
		
		private int _NumberBlocks;
		private int _NumberPoints;
		
		private int _CurrBlock;
		private int _CurrIndex;
		private int _RelationWBox;
		
		private readonly CmPointTraverserBuffer _PointBuffer;
		private int _CurrentInBuffer;
		#endregion

		#region Constructors
		public CmPointTraverser(CmProject owner, CmQueryConstraint constraint)
		{
			_Owner = owner;
			_Constraint = constraint;
			// A spatial filter counts as present only when the constraint has at least one
			// clipping.
			_HasSpatialFilter = _Constraint.Clippings.Count > 0;
			_LevelsBack = _Constraint.DensityReductionLevel;
			_MinSpacing = _Constraint.MinSpacing;
			_VisibleOnly = _Constraint.VisibleOnly;
			_PointBuffer = new CmPointTraverserBuffer(3000);
			Reset();
		}
		#endregion
		
		public CmProject Owner
		{
			get { return _Owner; }
		}
		
		/// <summary>
		/// Gets current point.
		/// </summary>
		public Point3D Current
		{
			// Before any point is buffered, this returns whatever slot 0 holds from allocation.
			get { return _PointBuffer.Points[_CurrentInBuffer]; }
		}
		
		/// <summary>
		/// Resets Enumerator.
		/// </summary>
		public void Reset()
		{
			// The block count is taken at each Reset, not at each step.
			_NumberBlocks = Owner.PointBlocks.Count;
			_CurrBlock = 0;
			_CurrIndex = 0;
			_RelationWBox = 0;
			_PointBuffer.Fill = 0;
			_CurrentInBuffer = 0;
		}
	}
	#endregion

	#region CmPointTraverserEnumerable
	public class CmPointTraverserEnumerable
	{
		#region Fields
		private readonly CmPointTraverser _Enumerator;
		#endregion
		
		public CmPointTraverserEnumerable(CmProject owner, CmQueryConstraint constraint)
		{
			_Enumerator = new CmPointTraverser(owner, constraint);
		}
		
		public CmPointTraverser GetEnumerator()
		{
			// Returns the same traverser on every call, so all enumerations share its position
			// state.
			return _Enumerator;
		}
	}
	#endregion

	#region CmPointTraverserBuffer
	public class CmPointTraverserBuffer
	{
		#region Properties
		private readonly Point3D[] _Points;
		public Point3D[] Points
		{
			get { return _Points; }
		}
		
		private int _Fill;
		public int Fill
		{
			get { return _Fill; }
			set { _Fill = value; }
		}
		#endregion
		
		#region Constructors
		internal CmPointTraverserBuffer(int capacity)
		{
			_Capacity = capacity;
			_Points = new Point3D[_Capacity];
			_Fill = 0;
		}
		#endregion
		
		#region Fields
		private readonly int _Capacity;
		internal int Capacity
		{
			get { return _Capacity; }
		}
		
		internal bool IsFull
		{
			get { return _Fill >= _Capacity; }
		}
		#endregion
		
		/// <summary>
		/// Points added once Fill reaches Capacity are dropped; IsFull reports that condition.
		/// </summary>
		internal void AddPoint(Point3D point)
		{
			if (_Fill < _Capacity)
			{
				_Points[_Fill] = point;
				++_Fill;
			}
		}
	}
	#endregion
}

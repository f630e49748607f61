using System;

#region from CmInternal.py.h
namespace SelviZa.CloudWorx.Cyclone
{
	// ReconstructibleBlockTemplate<...>
	public class CmPointVisualBlock : ICmPointVisualBlock
	{
		private readonly LinearAlgebra.Point3D[] _Points;
		private readonly CycloneModel.Geometry.RGBA[] _Colors;
		// Intensities of any type as class byte
		private readonly Byte[] _Ctypes;
		private readonly Int32 _Capacity;
		private Int32 _Fill;
		// local resolution regeneration indexof the LOD pyramid. -1 should be default.
		// this property is for rendering
		private Int32 _LodChangeIndex, _LodChangeCount;

		public LinearAlgebra.Point3D[] Points { get { return _Points; } }
		public CycloneModel.Geometry.RGBA[] Colors { get { return _Colors; } }
		// Intensities of any type as class byte
		public Byte[] Ctypes { get { return _Ctypes; } }
		public Int32 Fill { get { return _Fill; } set { _Fill = value; } }
		// local resolution regeneration indexof the LOD pyramid. -1 should be default.
		public Int32 LodChangeIndex { get { return _LodChangeIndex; } set { _LodChangeIndex = value; } }
		// this property is for rendering
		public Int32 LodChangeCount { get { return _LodChangeCount; } set { _LodChangeCount = value; } }

		internal Int32 Capacity { get { return _Capacity; } }
		/// <summary>
		/// Fill can be set to any value from outside, so IsFull uses &gt;= rather than ==.
		/// </summary>
		internal bool IsFull { get { return _Fill >= _Capacity; } }

		internal CmPointVisualBlock(Int32 capacity)
		{
			_Capacity = capacity;
			_Points = new LinearAlgebra.Point3D[_Capacity];
			_Colors = new CycloneModel.Geometry.RGBA[_Capacity];
			_Ctypes = new Byte[_Capacity];
			_Fill = 0;
			// -1 means no LOD change is pending for this block.
			_LodChangeIndex = -1;
			_LodChangeCount = 0;
		}
	}
}
#endregion

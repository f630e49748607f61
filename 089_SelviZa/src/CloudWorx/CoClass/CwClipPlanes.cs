using System.Collections.Generic;
using System.IO;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.Core;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// A clipping made of planes, as a database object.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwClipPlanes))]
	public class CwClipPlanes : CwClipping, ICwClipPlanes
	{
		public const string TheName = "CwClipPlanes";

		private readonly List<ICwPlane> _Planes = new List<ICwPlane>();

		public CwClipPlanes()
		{
			Name = DefNameClipPlanes;
		}

		public CwClipPlanes(IEnumerable<ICwPlane> planes) : this()
		{
			_Planes.AddRange(planes);
		}

		/// <summary>
		/// Takes the planes of an engine clipping.
		/// </summary>
		public CwClipPlanes(ICmClipping clipping) : this()
		{
			foreach (CmPlane plane in clipping.GetPlanes())
				_Planes.Add(new CwPlane(plane.Normal, plane.PlaneOrigin));
		}

		public override string DbName { get { return TheName; } }

		public override ICollection<ICwPlane> GetPlanes()
		{
			return new List<ICwPlane>(_Planes);
		}

		public override bool IsPlanar { get { return true; } }

		public int NumPlane { get { return _Planes.Count; } }

		public ICwPlane GetAt(int i)
		{
			return _Planes[i];
		}

		/// <summary>
		/// Field order must match WriteToStream: the clipping's name, the count, then each plane
		/// as a nested database object.
		/// </summary>
		public override void ReadFromStream(Stream stream)
		{
			base.ReadFromStream(stream);
			using (BinaryReader reader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
			{
				_Planes.Clear();
				int count = reader.ReadInt32();
				for (int i = 0; i < count; ++i)
					_Planes.Add((CwPlane)FromStream(stream));
			}
		}

		public override void WriteToStream(Stream stream)
		{
			base.WriteToStream(stream);
			using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
			{
				writer.Write(_Planes.Count);
				foreach (ICwPlane plane in _Planes)
					ToStream(stream, plane as CwPlane ?? new CwPlane(plane));
			}
		}
	}
}

using System;
using System.Collections.Generic;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// The loaded points of a project that pass a query constraint, with the properties that the
	/// property types ask for (XYZ 1, intensity 2, RGB 4, normal 8). Colours are three bytes per
	/// point; the loaded blocks hold no normals, so those stay zero.
	/// </summary>
	public class CmQueryPoints
	{
		private readonly CmProject _Owner;
		private readonly int _PropertyTypes;

		public CmQueryPoints(CmProject owner, int propertyTypes)
		{
			_Owner = owner;
			_PropertyTypes = propertyTypes;
			Points = new Point3D[0];
			Intensities = new float[0];
			Colors = new byte[0];
			Normals = new Vector3DFloat[0];
		}

		public int PropertyTypes { get { return _PropertyTypes; } }

		public int Fill { get; private set; }

		public Point3D[] Points { get; private set; }

		public float[] Intensities { get; private set; }

		public byte[] Colors { get; private set; }

		public Vector3DFloat[] Normals { get; private set; }

		public CmQueryPointTraverser QueryPoints(CmQueryConstraint constraint)
		{
			Query(constraint);
			return new CmQueryPointTraverser(this);
		}

		public CmQueryPointBinaryTraverser QueryProperties(CmQueryConstraint constraint)
		{
			Query(constraint);
			return new CmQueryPointBinaryTraverser(this);
		}

		/// <summary>
		/// Takes the points of every loaded block that are visible (when asked) and inside the
		/// constraint's clippings, up to its count limit.
		/// </summary>
		private void Query(CmQueryConstraint constraint)
		{
			var points = new List<Point3D>();
			var intensities = new List<float>();
			var colors = new List<byte>();
			int limit = constraint.CountLimit > 0 ? constraint.CountLimit : int.MaxValue;
			bool clipped = constraint.Clippings.Count > 0;
			CmPointBlocks blocks = _Owner.PointBlocks;
			for (int b = 0; b < blocks.Count && points.Count < limit; ++b)
			{
				CmPointBlock block = blocks.At(b);
				if (!block.HasPoints) continue;
				for (int i = 0; i < block.LoadSize && points.Count < limit; ++i)
				{
#pragma warning disable 618
					if (constraint.VisibleOnly && !block.IsVisible(i)) continue;
#pragma warning restore 618
					Point3D point = block.GetPoint(i);
					if (clipped && !constraint.Contains(point)) continue;
					points.Add(point);
					intensities.Add(block.GetIntensity(i));
					RGBA color = block.GetColor(i);
					colors.Add(color.r);
					colors.Add(color.g);
					colors.Add(color.b);
				}
			}
			Points = points.ToArray();
			Intensities = intensities.ToArray();
			Colors = colors.ToArray();
			Normals = new Vector3DFloat[points.Count];
			Fill = points.Count;
		}
	}
}

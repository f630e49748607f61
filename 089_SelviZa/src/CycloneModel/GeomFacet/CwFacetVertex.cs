using System.Collections.Generic;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomFacet
{
	/// <summary>
	/// ICwFacet adaptor class for an CmVertex entity
	/// </summary>
	/// <date>
	/// 08.11.2006
	/// </date>
	internal class CwFacetVertex
	{
		// Class data
		private readonly CmVertex Element;
		/// <summary>
		/// Read only in Prepare, where it moves the vertex into rendering coordinates.
		/// </summary>
		private readonly Vector3D Offset;

		// Facet data
		private List<Point3D> _Vertexs;
		private List<Vector3DFloat> _Normals;
		private readonly CwTesselationSet _Tesselations;

		/// <summary>
		/// Tesselations
		/// </summary>
		public CwTesselationSet Tesselations { get { return _Tesselations; } }

		/// <summary>
		/// Initializes an instance of this type with the specified master object.
		/// </summary>
		/// <param name="entity">the vertex entity</param>
		/// <param name="offset">offset to subtract for rendering to get single precision values</param>
		public CwFacetVertex(CmVertex entity, Vector3D offset)
		{
			Element = entity;
			Offset = offset;
			_Tesselations = new CwTesselationSet();

			// prepare all data
			Prepare();

			// pre-create tesselations
			AddSurfaceLod();
			// Both tesselations share the one-element _Vertexs list, so Prepare must run before
			// either is built.
			AddProfile();
		}

		/// <summary>
		/// Builds the one-point vertex list and the empty normals list that both tesselations use.
		/// </summary>
		private void Prepare()
		{
			// translate for use in a graphic system
			Point3D pt = Element.Vertex - Offset;

			// store the vertex (single element list)
			_Vertexs = new List<Point3D>(1);
			_Vertexs.Add(pt);

			// fill normals as empty list: we assume, that the CPU-renderer doesn't need them
			_Normals = new List<Vector3DFloat>();
		}

		/// <summary>
		/// The triangle tesselation holds only a point primitive at index 0, the single vertex.
		/// </summary>
		private void AddSurfaceLod()
		{
			// fill and store
			CwTriTesselation tesselation = new CwTriTesselation(_Vertexs, _Normals);
			tesselation.EntityId = Element.GetHashCode();
			// Zero error: a single point is exact.
			tesselation.ApproximationError = 0.0;
			tesselation.AddPoint(0);
			Tesselations.Add(tesselation);
		}

		/// <summary>
		/// Adds the same point to a line tesselation so the line hit test can pick it.
		/// </summary>
		private void AddProfile()
		{
			// fill and store
			CwLineTesselation tesselation = new CwLineTesselation(_Vertexs);
			tesselation.EntityId = Element.GetHashCode();
			tesselation.ApproximationError = 0.0;
			tesselation.AddPoint(0);
			Tesselations.Add(tesselation);
		}

	}
}

using SelviZa.CycloneModel;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomFacet
{
	/// <summary>
	/// ICwFacet adaptor class for an CmTriangularMesh entity
	/// </summary>
	/// <date>
	/// 08.11.2006
	/// </date>
	internal class CwFacetTriangularMesh
	{
		// Class data
		private readonly CmTriangularMesh Element;
		/// <summary>
		/// Stored but never read here; the mesh vertices go to the tesselations relative to
		/// Element.Origin, not shifted by this offset.
		/// </summary>
		private readonly Vector3D Offset;
		private readonly CwTesselationSet _Tesselations;

		/// <summary>
		/// Tesselations
		/// </summary>
		public CwTesselationSet Tesselations { get { return _Tesselations; } }

		/// <summary>
		/// Initializes an instance of this type with the specified master object.
		/// </summary>
		/// <param name="entity">the mesh entity</param>
		/// <param name="offset">offset to subtract for rendering to get single precision values</param>
		public CwFacetTriangularMesh(CmTriangularMesh entity, Vector3D offset)
		{
			Element = entity;
			Offset = offset;
			_Tesselations = new CwTesselationSet();

			// pre-create tesselations
			AddSurfaceLod();
		}

		/// <summary>
		/// Builds two tesselations of the same mesh: a filled triangle one and a line one with its
		/// edges, both tagged with the mesh's hash code as entity id.
		/// </summary>
		private void AddSurfaceLod()
		{
			// Arbitrary error
			const double approximationError = 1.0E-5;

			// fill and store
			CwTriTesselation tesselation = new CwTriTesselation(Element.Origin, Element.Vertices, Element.Colors, Element.Normals, Element.Appearance.DiffusionColor);
			// Overrides the tick-based id set by the tesselation constructor, so both tesselations
			// of this mesh share one id.
			tesselation.EntityId = Element.GetHashCode();
			tesselation.ApproximationError = approximationError;

			// set mesh data from faces or strips
			if (Element.TriStripLens == null) // edge flags in Element
			{
				// faces with edge flags are the hi-res mesh
				foreach (CmTriangularMesh.CmTriFace face in Element.TriFaces)
					tesselation.AddFace(face.v1,face.v2,face.v3);
			}
			else // tri strips
			{
				// vs and ve bound strip i inside the flat TriStripIndexes array; each strip starts
				// where the previous one ended, e.g. lengths {4,3} give ranges [0,4) and [4,7).
				int vs = 0, ve;
				CwTriStrip currentStrip;
				for (int i = 0; i < Element.TriStripLens.Length; i++)
				{
					ve = vs + Element.TriStripLens[i];

					// The false argument means the strip carries no edge flags.
					currentStrip = new CwTriStrip(false, ve - vs); // no edge flags in this "faces", because we don't have any
					for (int j = vs; j < ve; j++)
						currentStrip.AddVertex(Element.TriStripIndexes[j]);
					tesselation.AddTriStrip(currentStrip);
					vs = ve;
				}
			}

			// finally add to collection
			Tesselations.Add(tesselation);


			// second tesselation with the edges
			CwLineTesselation line_tess = new CwLineTesselation(Element.Origin, Element.Vertices);
			line_tess.EntityId = Element.GetHashCode();
			line_tess.ApproximationError = approximationError;

			// set line data from faces or strips
			if (Element.TriStripLens == null) // edge flags in Element
			{
				// Each face adds all three of its edges, so an edge shared by two faces is added
				// twice.
				foreach (CmTriangularMesh.CmTriFace face in Element.TriFaces)
				{
					line_tess.AddSegment(face.v1, face.v2);
					line_tess.AddSegment(face.v2, face.v3);
					line_tess.AddSegment(face.v3, face.v1);
				}
			}
			else // tri strips
			{
				// Same running [vs, ve) ranges as the triangle strips above.
				int vs = 0, ve;
				for (int i = 0; i < Element.TriStripLens.Length; i++)
				{
					ve = vs + Element.TriStripLens[i];

					// These three strips trace the strip's edges: every other index from vs, every
					// other index from vs+1, and all indices in order, which gives the zig-zag
					// diagonals. For indices 0..4 that is 0-2-4, 1-3 and 0-1-2-3-4.
					line_tess.AddLineStrip(CwLineStrip.CreateLineStrip(Element.TriStripIndexes, vs, ve, 2));
					line_tess.AddLineStrip(CwLineStrip.CreateLineStrip(Element.TriStripIndexes, vs+1, ve, 2));
					line_tess.AddLineStrip(CwLineStrip.CreateLineStrip(Element.TriStripIndexes, vs, ve, 1));

					vs = ve;
				}
			}

			// finally add to collection
			Tesselations.Add(line_tess);
		}
	}
}

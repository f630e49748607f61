/*
 * Collects line and triangle tessellations for geometric objects. It keeps a running bounding box
 * and, per entity id, a sorted list of the distinct approximation errors seen. Create picks a
 * facet builder by the element's runtime type. Compound elements are exploded and their parts
 * merged through the internal Add overloads. GetLodsMatching later reads the per-entity error
 * lists to choose one detail level per entity and returns the tessellations stored at that level.
 */
using System;
using System.Collections.Generic;

using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;


namespace SelviZa.CycloneModel.GeomFacet
{
  public class CwTesselationSet : ICwTesselationSet
  {
    /// <summary>
    /// Grows to the union of the boxes of all tessellations passed to Add.
    /// </summary>
    private CmBbox3d _BBox;
    private readonly List<ICwTesselation> _Tesselations;
    /// <summary>
    /// Maps entity id to its distinct approximation errors in ascending order; each value counts
    /// how many tessellations share that error, though only the keys are read when matching.
    /// </summary>
    private readonly Dictionary<int, SortedList<double, int>> _EntityToErrorList;

    public IEnumerable<ICwTesselation> Tesselations
    {
      get { return _Tesselations; }
    }
    public CmBbox3d BBox
    {
      get { return _BBox; }
    }

    /// <summary>
    /// For each entity, picks the largest error strictly below pixelError, or the smallest error if
    /// none is below it. It then yields that entity's tessellations at exactly that error, filtered
    /// by type against flags. Results are produced lazily, so the state at enumeration time is what
    /// counts.
    /// </summary>
    public IEnumerable<ICwTesselation> GetLodsMatching(TessellationType flags, double pixelError)
    {
      if (_Tesselations.Count > 0)
      {
        foreach (KeyValuePair<int, SortedList<double, int>> entry in _EntityToErrorList)
        {
          int entityId = entry.Key;
          SortedList<double, int> errorList = entry.Value;
          // Keys[0] is the smallest error; the list is never empty because Add creates it together
          // with its first entry.
          double error = errorList.Keys[0];
          // Example: errors {0.5, 1, 2} with pixelError 1.5 select 1; with pixelError 0.1 the loop
          // breaks at once and 0.5 stays.
          for (int i = 1; i < errorList.Count; ++i)
          {
            if (errorList.Keys[i] >= pixelError)
              break;
            error = errorList.Keys[i];
          }

          foreach (ICwTesselation t in _Tesselations)
          {
            // Exact double comparison matches, because the chosen error was taken from keys copied
            // from these same ApproximationError values.
            if (t.EntityId != entityId || t.ApproximationError != error)
              continue;
            // Triangle tessellations need the Surfaces flag; any other kind is treated as lines
            // and needs the Lines flag.
            if (t is CwTriTesselation)
            {
              if ((flags & TessellationType.Surfaces) != 0)
                yield return t;
            }
            else
            {
              if ((flags & TessellationType.Lines) != 0)
                yield return t;
            }
          }
        }
      }
    }

    internal CwTesselationSet()
    {
      _BBox = new CmBbox3d();
      _Tesselations = new List<ICwTesselation>();
      _EntityToErrorList = new Dictionary<int, SortedList<double, int>>();
    }

    internal void Add(ICwTesselation lod)
    {
      _Tesselations.Add(lod);
      {
        _BBox.Add(lod.BBox);

        SortedList<double, int> errorList;
        if (!_EntityToErrorList.TryGetValue(lod.EntityId, out errorList))
        {
          errorList = new SortedList<double, int>();
          _EntityToErrorList.Add(lod.EntityId, errorList);
        }
        // A repeated error for the same entity only raises its count, so the sorted keys stay
        // distinct.
        if (errorList.ContainsKey(lod.ApproximationError))
          errorList[lod.ApproximationError]++;
        else
          errorList[lod.ApproximationError] = 1;
      }
    }
    /// <summary>
    /// Merges by re-adding each tessellation, so the box and error lists stay consistent; the
    /// argument must not be null.
    /// </summary>
    internal void Add(CwTesselationSet another)
    {
      foreach (ICwTesselation lod in another.Tesselations)
        Add(lod);
    }

    public static CwTesselationSet Create(CmGeometricObj element)
    {
      // Type tests run in this order, so an object matching several tests is handled by the first
      // one. Flanges, tees and valves are split into parts, and an unmatched type falls back to
      // its range box.
      if (element is CmArc3d)
        return CreateArc((CmArc3d)element);
      else if (element is CmEllipticArc3d)
        return CreateEllipse((CmEllipticArc3d)element);
      else if (element is CmLine3d)
        return CreateLine3d((CmLine3d)element);
      else if (element is CmPlanarPolyline)
        return CreatePlanarPolyline((CmPlanarPolyline)element);
      else if (element is CmPolyline3d)
        return CreatePolyline3d((CmPolyline3d)element);
      else if (element is CmVertex)
        return CreateVertex3d((CmVertex)element);
      else if (element is CmCone)
        return CreateCone((CmCone)element);
      else if (element is CmCylinder)
        return CreateCylinder((CmCylinder)element);
      else if (element is CmReducingElbow)
        return CreateElbow((CmElbow)element);
      else if (element is CmElbow)
        return CreateElbow((CmElbow)element);
      else if (element is CmFlange)
        return CreateDecomposed(element);
      else if (element is CmReducer)
        return CreateReducer((CmReducer)element);
      else if (element is CmTee)
        return CreateDecomposed(element);
      else if (element is CmValve)
        return CreateDecomposed(element);
      else if (element is CmPlanarPolylineExtrusion)
        return CreatePlanarPolylineExtrusion((CmPlanarPolylineExtrusion)element);
      else if (element is CmPlanarPatch)
        return CreatePlanarPatch((CmPlanarPatch)element);
      else if (element is CmRectangularBox)
        return CreateRectangularBox((CmRectangularBox)element);
      else if (element is CmSphere)
        return CreateSphere((CmSphere)element);
      else if (element is CmStdShapeExtrusion)
        return CreateStdShapeExtrusion((CmStdShapeExtrusion)element);
      else if (element is CmTorus)
        return CreateTorus((CmTorus)element);
      else if (element is CmTriangularMesh)
        return CreateTriMesh((CmTriangularMesh)element);
      else
        return CreateUnknownElement(element);
    }

    /// <summary>
    /// Recurses through Create for each exploded part; any part for which Create returns null would
    /// make the merging Add fail.
    /// </summary>
    private static CwTesselationSet CreateDecomposed(CmGeometricObj element)
    {
      CwTesselationSet set = new CwTesselationSet();
      foreach (CmGeometricObj sub in element.Explode())
        set.Add(CwTesselationSet.Create(sub));
      return set;
    }
    /// <summary>
    /// Each of these wrappers builds the matching facet object with Vector3D.ZeroVector as its
    /// second argument and returns that object's tessellation set.
    /// </summary>
    private static CwTesselationSet CreateArc(CmArc3d element)
    {
      CwFacetArc3d res = new CwFacetArc3d(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreateEllipse(CmEllipticArc3d element)
    {
      CwFacetCurve3d res = new CwFacetCurve3d(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreateLine3d(CmLine3d element)
    {
      CwFacetLine3d res = new CwFacetLine3d(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreatePlanarPolyline(CmPlanarPolyline element)
    {
      CwFacetPlanarPolyline res = new CwFacetPlanarPolyline(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreatePolyline3d(CmPolyline3d element)
    {
      CwFacetPolyline3d res = new CwFacetPolyline3d(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreateVertex3d(CmVertex element)
    {
      CwFacetVertex res = new CwFacetVertex(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreateCone(CmCone element)
    {
      CwFacetCone res = new CwFacetCone(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreateCylinder(CmCylinder element)
    {
      CwFacetCylinder res = new CwFacetCylinder(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreateElbow(CmElbow element)
    {
      CwFacetElbow res = new CwFacetElbow(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreateReducer(CmReducer element)
    {
      CwFacetReducer res = new CwFacetReducer(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreatePlanarPolylineExtrusion(CmPlanarPolylineExtrusion element)
    {
      CwFacetPlanarPolylineExtrusion res = new CwFacetPlanarPolylineExtrusion(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreatePlanarPatch(CmPlanarPatch element)
    {
      CwFacetPlanarPatch res = new CwFacetPlanarPatch(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreateStdShapeExtrusion(CmStdShapeExtrusion element)
    {
      CwFacetStdShapeExtrusion res = new CwFacetStdShapeExtrusion(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreateRectangularBox(CmRectangularBox element)
    {
      CwFacetRectangularBox res = new CwFacetRectangularBox(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreateSphere(CmSphere element)
    {
      CwFacetSphere res = new CwFacetSphere(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreateTorus(CmTorus element)
    {
      // A torus is tessellated as an elbow with the same origin, rotation, radii and miter count,
      // swept through a full 2π turn.
      CmElbow element2 = new CmElbow(element.Origin, element.Rotation, element.MinorRadius, element.MajorRadius, 2 * Math.PI, element.MiterCount);
      return CreateElbow(element2);
    }
    private static CwTesselationSet CreateTriMesh(CmTriangularMesh element)
    {
      CwFacetTriangularMesh res = new CwFacetTriangularMesh(element, Vector3D.ZeroVector);
      return res.Tesselations;
    }
    private static CwTesselationSet CreateUnknownElement(CmGeometricObj element)
    {
      CmRectangularBox range;
      // Without a range box no geometry is produced and the caller receives null.
      if (element.GetRangeBox(out range))
        return CreateRectangularBox(new CmRectangularBox(range.Origin, range.Rotation, range.Size));
      return null;
    }
  }
}

/*
 * Turns reference and target meshes into native polyhedra, optionally refines them, and runs their
 * comparison. PolyhedronBuilder builds the polyhedra, in parallel when both meshes exist, dumps
 * them, and then refines them according to the options. Target refinement can use closed contours
 * taken from the reference polyhedron, which are freed as soon as refinement ends.
 * PolyhedronIntersectionBuilder.Create builds a comparer, stores what its Build returns into the
 * native result, and always disposes the comparer afterwards.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Shapes;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Reshaper.Native;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using RshKernel;
using RshKernel.Collection;
using RshKernel.GFx;
using RshKernel.Math;
using RshKernel.Mesh;
using Alrinor.Sprout.Media.Colors;
using Alrinor.Sprout.Utility;
using static NativeMethods;


namespace Alrinor.Sprout.Pcl.Reshaper
{
// Ignore Spelling: bidirectional

  internal unsafe partial class PolyhedronBuilder
  {
    private PolyhedronBuilder(Dumper _dumper, MeshCalculation.CreateCutFillMapOptions _options, Mesh _referenceMesh, Mesh _targetMesh, GVector3* _direction)
    {
      dumper = _dumper;
      options = _options;
      referenceMesh = _referenceMesh;
      targetMesh = _targetMesh;
      direction = _direction;
      // The maximal edge length is computed from both meshes up front, before any polyhedron
      // exists.
      maxEdgeLength = plc_math_get_maximal_edge_length(_referenceMesh, _targetMesh);
    }

    private void Build()
    {
      if(referenceMesh != null && targetMesh != null)
      {
        // Each creation writes only its own field, so the two can run concurrently.
        System.Threading.Tasks.Parallel.Invoke
          (
            CreateReferencePolyhedron,
            CreateTargetPolyhedron
          );
      }
      else if(referenceMesh != null)
      {
        CreateReferencePolyhedron();
      }
      else if(targetMesh != null)
      {
        CreateTargetPolyhedron();
      }
      if(referencePolyhedron != null)
      {
        dumper.Save("reference", referencePolyhedron);
      }
      if(targetPolyhedron != null)
      {
        dumper.Save("target", targetPolyhedron);
      }
      // This branch needs both refine flags set. With both meshes but only RefineTargetMesh,
      // control falls through to the target-only branch; with only RefineReferenceMesh, it falls
      // to the last branch.
      if(referenceMesh != null && targetMesh != null && (options & (MeshCalculation.CreateCutFillMapOptions.RefineReferenceMesh | MeshCalculation.CreateCutFillMapOptions.RefineTargetMesh)) == (MeshCalculation.CreateCutFillMapOptions.RefineReferenceMesh | MeshCalculation.CreateCutFillMapOptions.RefineTargetMesh))
      {
        // The contours are extracted before the parallel refinement starts, so they come from the
        // unrefined reference polyhedron.
        referenceContours = (options & MeshCalculation.CreateCutFillMapOptions.RefineProjectContour) != 0 ? rsh_gpolyhedron_extract_contours(referencePolyhedron, RshKernel.Mesh.ContourExtractionOptions.Closed, 0) : null;
        System.Threading.Tasks.Parallel.Invoke
        (
          RefineReferencePolyhedron,
          RefineTargetPolyhedron
        );
        if(referenceContours != null)
        {
          // The contents are destroyed before the container is freed. The field is then nulled so
          // no freed pointer remains after Build.
          rsh_ptr_vector_destroy((NativeContourCollection*)referenceContours);
          rsh_object_free(referenceContours, 1);
          referenceContours = null;
        }
      }
      else if(targetMesh != null && (options & MeshCalculation.CreateCutFillMapOptions.RefineTargetMesh) != 0)
      {
        // The reference polyhedron is null when only a target mesh was given; no contours are
        // extracted in that case.
        if(referencePolyhedron != null)
        {
          referenceContours = (options & MeshCalculation.CreateCutFillMapOptions.RefineProjectContour) != 0 ? rsh_gpolyhedron_extract_contours(referencePolyhedron, RshKernel.Mesh.ContourExtractionOptions.Closed, 0) : null;
        }
        RefineTargetPolyhedron();
        if(referenceContours != null)
        {
          rsh_ptr_vector_destroy((NativeContourCollection*)referenceContours);
          rsh_object_free(referenceContours, 1);
          referenceContours = null;
        }
      }
      else if(referenceMesh != null && (options & MeshCalculation.CreateCutFillMapOptions.RefineReferenceMesh) != 0)
      {
        RefineReferencePolyhedron();
      }
    }

    private void CreateReferencePolyhedron()
    {
      referencePolyhedron = plc_math_create_polyhedron(referenceMesh);
    }

    private void CreateTargetPolyhedron()
    {
      targetPolyhedron = plc_math_create_polyhedron(targetMesh);
    }

    /// <summary>
    /// Static counterpart of the two instance creators: it returns the polyhedron instead of
    /// storing it.
    /// </summary>
    private static GPolyhedron* CreatePolyhedron(Mesh mesh)
    {
      return plc_math_create_polyhedron(mesh);
    }



    Mesh referenceMesh;
    GPolyhedron* referencePolyhedron = null;
    /// <summary>
    /// Set only while a refinement runs inside Build, and null at every other time.
    /// </summary>
    NativeContourList* referenceContours = null;
    Mesh targetMesh;
    GPolyhedron* targetPolyhedron = null;

    private Dumper dumper;
    private MeshCalculation.CreateCutFillMapOptions options;
    private double maxEdgeLength;
    private GVector3* direction;
  }

  internal unsafe partial class PolyhedronIntersectionBuilder : IDisposable
  {
    /// <summary>
    /// The builder is disposed in the finally block, so its native state is released even if
    /// construction or Build throws. The cutFill array is passed through by reference to Build.
    /// </summary>
    public static void Create(Dumper dumper, MeshCalculation.CreateCutFillMapOptions options, bool bidirectional, GVector3* direction, double maxDistance, GPolyhedron* referencePolyhedron, GPolyhedron* targetPolyhedron, std.NativeIntersectionResult* result, ref double[] cutFill)
    {
      PolyhedronIntersectionBuilder builder = null;
      try
      {
        builder = new PolyhedronIntersectionBuilder(dumper, options, bidirectional, direction, maxDistance, referencePolyhedron, targetPolyhedron);
        plc_cloud_io_set(result, builder.Build(ref cutFill));
      }
      finally
      {
        if(builder != null)
        {
          builder.Dispose();
        }
      }
    }

    /// <summary>
    /// Cut-fill values are set with the same arguments on whichever polyhedra exist, and then the
    /// static overload does the comparison.
    /// </summary>
    GPolyhedron* CompareInspect(ref double[] cutFill)
    {
      if(referencePolyhedron != null)
        plc_math_set_polyhedron_cutfill_values(referencePolyhedron, 1, 1, 0);
      if(targetPolyhedron != null)
        plc_math_set_polyhedron_cutfill_values(targetPolyhedron, 1, 1, 0);
      return CompareInspect(referencePolyhedron, targetPolyhedron, direction, maxDistance, ref cutFill);
    }

    /// <summary>
    /// Only stores its arguments; nothing native is allocated here.
    /// </summary>
    private PolyhedronIntersectionBuilder(Dumper _dumper, MeshCalculation.CreateCutFillMapOptions _options, bool _bidirectional, GVector3* _direction, double _maxDistance, GPolyhedron* _referencePolyhedron, GPolyhedron* _targetPolyhedron)
    {
      options = _options;
      bidirectional = _bidirectional;
      direction = _direction;
      maxDistance = _maxDistance;
      referencePolyhedron = _referencePolyhedron;
      targetPolyhedron = _targetPolyhedron;
      dumper = _dumper;
    }

    private Dumper dumper;
    private MeshCalculation.CreateCutFillMapOptions options;
    private GPolyhedron* referencePolyhedron;
    private HashSet<int> rejectedTargetVertices;
    private GPolyhedron* targetPolyhedron;
    private List<double> targetCutFill;
    private Cloud* targetIntersections;
    private bool bidirectional;

    private GVector3* direction;
    private double maxDistance;

    // For description see, https://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
    protected virtual void Dispose(bool dispose)
    {
      if(dispose)
      {
        DisposeNative();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
} // namespace

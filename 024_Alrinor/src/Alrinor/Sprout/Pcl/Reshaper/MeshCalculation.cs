using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using MathNet.Numerics.Statistics;
using NLog;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Pcl.Reshaper
{
	/// <summary>
	/// This class provides an interface to reshaper library with cloud processing code.
	/// </summary>
	[SproutExport(typeof(IMeshCalculation))]
	internal sealed partial class MeshCalculation : Alrinor.Sprout.Pcl.Contracts.IMeshCalculation
	{
		#region IMeshCalculation Members

		/// <summary>
		/// Meshing methods outside the four listed ones build the shape directly from the road
		/// element; those four go through a temporary LocalGrid surface meshed on the server.
		/// </summary>
		public void CreateMesh(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IRoad road, IRoadElement roadElement, ISurface surface)
		{
			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}
			if (transformationSetProvider == null)
			{
				throw new ArgumentNullException("transformationSetProvider");
			}
			if (road == null)
			{
				throw new ArgumentNullException("road");
			}
			if (roadElement == null)
			{
				throw new ArgumentNullException("roadElement");
			}
			if (surface == null)
			{
				throw new ArgumentNullException("surface");
			}

			LicenseHelper.ValidateLicense();

			if (surface.MeshingMethod != MeshingMethod.Undefined &&
				surface.MeshingMethod != MeshingMethod.Strict &&
				surface.MeshingMethod != MeshingMethod.Immutable &&
				surface.MeshingMethod != MeshingMethod.Triangulate2D)
			{
				var surfaceShape = ShapeBuilder.CreateMesh(road, roadElement);
				if (surfaceShape != null)
				{
					surface.Shape = surfaceShape;
				}
				else
				{
					if (surface.Shape != null)
					{
						// When no shape can be built an existing shape is replaced by an empty 3D
						// mesh, and the unconstrained mesh and contours are cleared with it so
						// they do not describe the old shape.
						surface.Shape = new TinMesh(DimensionKind.XYZ);
						surface.UnconstrainedMesh.Shape = surface.Shape;
						surface.Contours.Clear();
					}
				}
			}
			else
			{
				// create a temporary surface with CRS "LocalGrid" and get outline polygon (xy-aligned with road axis
				var tempSurface = new Surface()
				{
					CRS = CoordinateReferenceSystem.LocalGrid,
					MeshingMethod = surface.MeshingMethod,
					NormalCalculationMethod = MeshNormalCalculationMethod.Averaged
				};

				// The temporary surface is the one meshed; its shape is then given to the passed
				// surface.
				tempSurface.PrepareMeshing(road, roadElement, 0.0001, 1d, 0.06283185307179587);

				CreateMesh(operationUnit, transformationSetProvider, tempSurface);
				surface.Shape = tempSurface.Shape;
			}

			// Whatever branch ran, the surface is always marked as server calculated with averaged
			// normals afterwards.
			surface.MeshingMethod = MeshingMethod.Regular;
			surface.NormalCalculationMethod = MeshNormalCalculationMethod.Averaged;
		}

		public void CreateMesh(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, ISurface surface)
		{
			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}
			if (transformationSetProvider == null)
			{
				throw new ArgumentNullException("transformationSetProvider");
			}
			if (surface == null)
			{
				throw new ArgumentNullException("surface");
			}

			LicenseHelper.ValidateLicense();

			var dumper = new Dumper();
			CreateMesh(dumper, operationUnit, transformationSetProvider, surface);
		}

		/// <summary>
		/// No null checks here; surface is used before the checks in the called CreateMesh.
		/// </summary>
		public void Remesh(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IRoad road, IRoadElement roadElement, ISurface surface)
		{
			// read the meshing method from the config file
			// if not defined use ServerCalculation
			var compHoursValue = ConfigurationManager.AppSettings["Sprout.Pcl.Operations.CreateRoadElementSurface.MeshingMethod"];
			// A missing or unparseable setting falls back to ServerCalculation; numeric strings
			// are also accepted by Enum.TryParse.
			var meshingMethod = MeshingMethod.Undefined;
			MeshingMethod meshingMethodCompHours;
			if (Enum.TryParse(compHoursValue, out meshingMethodCompHours))
			{
				meshingMethod = meshingMethodCompHours;
			}
			else
			{
				meshingMethod = MeshingMethod.Regular;
			}
			surface.MeshingMethod = meshingMethod;

			CreateMesh(operationUnit, transformationSetProvider, road, roadElement, surface);
		}

		public void Remesh(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IEnumerable<ISurface> surfaces)
		{
			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}
			if (transformationSetProvider == null)
			{
				throw new ArgumentNullException("transformationSetProvider");
			}
			if (surfaces == null)
			{
				throw new ArgumentNullException("surfaces");
			}

			LicenseHelper.ValidateLicense();

			var dumper = new Dumper();
			// A surface that fails with CloudProcessingException still gets an empty mesh and is
			// stored, so one bad surface does not stop the rest of the batch.
			foreach (var currentSurface in surfaces)
			{
				var sw = Stopwatch.StartNew();
				try
				{
					if (currentSurface.IsRemeshable())
					{
						try
						{
							CreateMesh(dumper, operationUnit, transformationSetProvider, currentSurface);
						}
						catch (CloudProcessingException)
						{
							currentSurface.Shape = new TinMesh(DimensionKind.XYZ);
							currentSurface.UnconstrainedMesh.Shape = currentSurface.Shape;
							currentSurface.Contours.Clear();
						}
					}
					else
					{
						// Surfaces that cannot be recalculated also lose their references before
						// being cleared and stored.
						currentSurface.References = null;
						currentSurface.Shape = new TinMesh(DimensionKind.XYZ);
						currentSurface.UnconstrainedMesh.Shape = currentSurface.Shape;
						currentSurface.Contours.Clear();
					}

					// The cast gives null for an ISurface that is not a Surface instance.
					operationUnit.Put(currentSurface as Surface, true);
				}
				finally
				{
					// The timing is logged in finally so it is recorded even when storing or
					// meshing throws.
					sw.Stop();
					if (Logger.IsInfoEnabled)
					{
						Logger.Info(string.Format(CultureInfo.InvariantCulture, "Remesh surface {0} in {1}ms", currentSurface.FeatureId,
							sw.ElapsedMilliseconds));
					}
				}
			}
		}

		public void CreateCutFillMap(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, ICutFillMap cutFillMap, ISurface referenceSurface, ISurface targetSurface)
		{
			CreateCutFillMap(operationUnit, transformationSetProvider, cutFillMap, referenceSurface, targetSurface, GetCreateCutFillMapOptions("Sprout.Pcl.Reshaper.CreateCutFillMap", CreateCutFillMapOptions.CutFillMapDefault));
		}

		internal static void CreateComparisonMap(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IComparisonMap comparisonMap, ISurface referenceSurface, ISurface targetSurface)
		{
			if (comparisonMap == null)
			{
				throw new ArgumentNullException("comparisonMap");
			}

			var cutFillMap = new CutFillMap(comparisonMap);
			CreateCutFillMap(operationUnit, transformationSetProvider, cutFillMap, referenceSurface, targetSurface, GetCreateCutFillMapOptions("Sprout.Pcl.Reshaper.CreateComparisonMap", CreateCutFillMapOptions.CutFillMapDefault));

			cutFillMap.ApplyTo(comparisonMap);
		}

		/// <summary>
		/// Creates a cut fill map between the reference and the target.
		/// </summary>
		/// <remarks>
		/// There are four valid combinations of reference and target.
		/// <list type="bullet">
		/// <item>
		/// <term>
		/// <description>Plane3 |  Surface</description>
		/// </term>
		/// <term>
		/// <description>Plane3 | Mesh</description>
		/// </term>
		/// <term>
		/// <description>Surface | Cloud</description>
		/// </term>
		/// <term>
		/// <description>Mesh | Cloud</description>
		/// </term>
		/// </item>
		/// </list>
		/// </remarks>
		public void CreateComparisonMap(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IComparisonMap comparisonMap, RegionFilter cloudFilter, object reference, object target)
		{
			// Dispatch is by the target's type first and then by the reference type; a plain point
			// enumerable is tested before a revision enumerable, so an object implementing both
			// takes the point route.
			if (comparisonMap == null)
			{
				throw new ArgumentNullException("comparisonMap");
			}
			if (reference == null)
			{
				throw new ArgumentNullException("reference");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			var targetSurface = target as ISurface;
			if (targetSurface != null)
			{
				var referenceSurface = reference as ISurface;
				if (referenceSurface != null)
				{
					CreateComparisonMap(operationUnit, transformationSetProvider, comparisonMap, referenceSurface, targetSurface);
					return;
				}

				var referenceMesh = reference as IMesh;
				if (referenceMesh != null)
				{
					CreateComparisonMap(operationUnit, transformationSetProvider, comparisonMap, referenceMesh, targetSurface);
					return;
				}

				// Plane3 is matched by exact type, so a derived type falls through to the argument
				// exception.
				if (reference.GetType() == typeof(Plane3))
				{
					var referencePlane = (Plane3)reference;
					CreateComparisonMap(operationUnit, transformationSetProvider, comparisonMap, referencePlane, targetSurface);
					return;
				}

				// This error fires for an unsupported reference, even though its message and
				// parameter name the target.
				throw new ArgumentException("Invalid target", "target");
			}

			var targetPointCloudRevisions = target as IEnumerable<IPoint3>;
			if (targetPointCloudRevisions != null)
			{
				var referenceSurface = reference as ISurface;
				if (referenceSurface != null)
				{
					CreateComparisonMap(operationUnit, transformationSetProvider, comparisonMap, referenceSurface, targetPointCloudRevisions);
					return;
				}

				var referenceMesh = reference as IMesh;
				if (referenceMesh != null)
				{
					CreateComparisonMap(operationUnit, transformationSetProvider, comparisonMap, referenceMesh, targetPointCloudRevisions);
					return;
				}

				if (reference.GetType() == typeof(Plane3))
				{
					var referencePlane = (Plane3)reference;
					CreateComparisonMap(operationUnit, transformationSetProvider, comparisonMap, referencePlane, targetPointCloudRevisions);
					return;
				}

				throw new ArgumentException("Invalid target", "target");
			}

			var cloudTarget = target as IEnumerable<IPointCloudRevision>;
			if (cloudTarget != null)
			{
				var referenceSurface = reference as ISurface;
				if (referenceSurface != null)
				{
					CreateComparisonMap(operationUnit, transformationSetProvider, comparisonMap, cloudFilter, referenceSurface, cloudTarget);
					return;
				}

				var referenceMesh = reference as IMesh;
				if (referenceMesh != null)
				{
					CreateComparisonMap(operationUnit, transformationSetProvider, comparisonMap, cloudFilter, referenceMesh, cloudTarget);
					return;
				}

				if (reference.GetType() == typeof(Plane3))
				{
					var referencePlane = (Plane3)reference;
					CreateComparisonMap(operationUnit, transformationSetProvider, comparisonMap, cloudFilter, referencePlane, cloudTarget);
					return;
				}

				var referenceCloud = reference as IEnumerable<IPointCloudRevision>;
				if (referenceCloud != null)
				{
					CreateComparisonMap(operationUnit, transformationSetProvider, comparisonMap, cloudFilter, referenceCloud, cloudTarget);
					return;
				}

				throw new ArgumentException("Invalid target", "target");
			}

			throw new ArgumentException("Invalid reference", "reference");
		}

		public void UpdateCutFillMapTolerances(Lazy<ITransformationSetProvider> transformationSetProvider, ICutFillMap cutFillMap, ISurface targetSurface)
		{
			UpdateCutFillMapTolerances(transformationSetProvider, cutFillMap, targetSurface, GetCreateCutFillMapOptions("Sprout.Pcl.Reshaper.CreateCutFillMap", CreateCutFillMapOptions.CutFillMapDefault));
		}

		#endregion

		#region Helper

		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Returns the breaklines that are lines with a curve shape and removes every other entry
		/// from the surface in place.
		/// </summary>
		internal static List<ILine> GetBreaklines(ISurface surface)
		{
			var breaklines = new List<ILine>();

			if (surface.Breaklines != null)
			{
				for (int i = 0; i < surface.Breaklines.Count; i++)
				{
					var line = surface.Breaklines[i] == null ? null : surface.Breaklines[i].Feature as ILine;
					if (line != null && line.Shape is ICurve)
					{
						breaklines.Add(line);
					}
					else
					{
						// Remove some orphans, which are not lines at all
						surface.Breaklines.RemoveAt(i--);
					}
				}
			}

			return breaklines;
		}

		/// <summary>
		/// The ref lists are always replaced with new lists, so the caller's lists are never
		/// filled.
		/// </summary>
		internal static void GetBoundariesAndExclusions(ISurface surface, ref List<IFeature> boundaries, ref List<IFeature> exclusions)
		{
			boundaries = new List<IFeature>();
			exclusions = new List<IFeature>();

			if (surface.Boundaries != null)
			{
				for (int i = 0; i < surface.Boundaries.Count; i++)
				{
					Dom.Features.IBoundary boundary = surface.Boundaries[i];
					// A non-null boundary whose Feature is null would throw here rather than be
					// removed.
					if (boundary == null || !boundary.Feature.HasClosedBoundary())
					{
						// Boundaries without closed outline polygon are removed
						surface.Boundaries.RemoveAt(i--);
					}
					else if (boundary.BoundaryKind == BoundaryKind.Void)
					{
						exclusions.Add(boundary.Feature);
					}
					else if (boundary.BoundaryKind == BoundaryKind.Outer)
					{
						// Boundaries of any other kind stay on the surface but go into neither
						// list.
						boundaries.Add(boundary.Feature);
					}
				}
			}
		}

		/// <summary>
		/// Sums the 3D area of each mesh triangle into cut (all values &gt;= 0), fill (all values
		/// &lt;= 0) or a split of both when the triangle crosses zero, and optionally the same
		/// against MaxCutTolerance and MaxFillTolerance.
		/// </summary>
		internal static void CalculateCutFillAreas(Dumper dumper, ICutFillMap cutFillMap, bool tolerancesOnly)
		{   
			Boolean tolerance = cutFillMap.CalculationOptions.HasFlag(CutFillMapCalculationOptions.Tolerance);
			#region CalculateCutFillAreas
			var tinMesh = cutFillMap.Shape as TinMesh;
			if (tinMesh != null)
			{
				var cutFillValues = cutFillMap.CutFillValues;

				double area = 0, area2 = 0, area3 = 0, area4 = 0;
				foreach (IndexedTriangle triangle in tinMesh.GetFaces())
				{
					double value1 = cutFillValues[triangle.A];
					double value2 = cutFillValues[triangle.B];
					double value3 = cutFillValues[triangle.C];


					// The cut/fill value of each vertex is indexed by the same vertex index the
					// mesh triangles use, so CutFillValues must have one entry per mesh vertex or
					// the lookups above fail.
					Triangle tri = Triangle.FromIndexedTriangle(triangle, tinMesh.Vertices);

					#region CalculateCutFillArea1 
					if (!tolerancesOnly)
					{

						// A triangle lying entirely at zero matches this first test and is counted
						// as cut; the all-zero comment further down is reached only by mixed
						// signs.
						if (value1 >= 0 && value2 >= 0 && value3 >= 0)
						{
							area += tri.GetArea(DimensionKind.XYZ);
						}
						else if (value1 <= 0 && value2 <= 0 && value3 <= 0)
						{
							area2 += tri.GetArea(DimensionKind.XYZ);
						}
						else if (value1 != 0 || value2 != 0 || value3 != 0)
						{
							// At least one value is not equal zero, but not all values are equal zero. The last option using the 
							// else says: All values are equal zero - we can ignore that case in our context.

							// We do not know which is bigger: cut area or fill area. Initialize it with NaN and evaluate that later on.
							double volume2 = double.NaN;
							double hypo2 = double.NaN;


							// Checks whether some points are above the base plane while some points are below. We consider the z-axis as base plane,
							// since that is the direction in which the cut fill map is calculated. Then we calculate the intersection with the 
							// base plane. Based on this intersection we can split up the triangles and might get one or two sub triangles (at which 
							// we just have look at the area of the triangle).
							// In short: calculate the (sub) areas of cut and fill.
							if (value1 < 0 && value2 > 0 && value3 > 0 || value1 > 0 && value2 < 0 && value3 < 0)
							{
								hypo2 = value1;
								volume2 = GetHeight(tri.A, tri.B, tri.C, value1, value2, value3, 0);
							}
							else if (value1 > 0 && value2 < 0 && value3 > 0 || value1 < 0 && value2 > 0 && value3 < 0)
							{
								hypo2 = value2;
								volume2 = GetHeight(tri.B, tri.C, tri.A, value2, value3, value1, 0);
							}
							else if (value1 > 0 && value2 > 0 && value3 < 0 || value1 < 0 && value2 < 0 && value3 > 0)
							{
								hypo2 = value3;
								volume2 = GetHeight(tri.C, tri.A, tri.B, value3, value1, value2, 0);
							}

							// Split the triangle area into the cut and the fill part.
							if (!Double.IsNaN(volume2))
							{
								// The value returned by GetHeight is treated as the area of the
								// corner sub-triangle at the odd vertex; a negative odd vertex
								// means the remainder of the triangle lies above zero and counts
								// as cut.
								if (hypo2 < 0)
								{
									area += tri.GetArea(DimensionKind.XYZ) - volume2;
									area2 += volume2;
								}
								else
								{
									area += volume2;
									area2 += tri.GetArea(DimensionKind.XYZ) - volume2;
								}
							}
						}
					}
					#endregion

					if (tolerance)
					{
						#region CalculateCutFillAreasByTolerance
						// Triangles wholly at or above the cut tolerance count fully as cut;
						// wholly at or below the fill tolerance count fully as fill. The third
						// test skips triangles lying completely inside the tolerance band.
						if (value1 >= cutFillMap.MaxCutTolerance && value2 >= cutFillMap.MaxCutTolerance && value3 >= cutFillMap.MaxCutTolerance)
						{
							area3 += tri.GetArea(DimensionKind.XYZ);
						}
						else if (value1 <= cutFillMap.MaxFillTolerance && value2 <= cutFillMap.MaxFillTolerance && value3 <= cutFillMap.MaxFillTolerance)
						{
							area4 += tri.GetArea(DimensionKind.XYZ);
						}
						else if (!(value1 <= cutFillMap.MaxCutTolerance && value2 <= cutFillMap.MaxCutTolerance && value3 <= cutFillMap.MaxCutTolerance && value1 >= cutFillMap.MaxFillTolerance && value2 >= cutFillMap.MaxFillTolerance && value3 >= cutFillMap.MaxFillTolerance))
						{
							// Check for cut-areas
							double value = Double.NaN;
							double hypo2 = Double.NaN;

							if ((value1 < cutFillMap.MaxCutTolerance && value2 > cutFillMap.MaxCutTolerance && value3 > cutFillMap.MaxCutTolerance) || (value1 > cutFillMap.MaxCutTolerance && value2 < cutFillMap.MaxCutTolerance && value3 < cutFillMap.MaxCutTolerance))
							{
								hypo2 = value1;
								value = GetHeight(tri.A, tri.B, tri.C, value1, value2, value3, cutFillMap.MaxCutTolerance);
							}
							else if (value1 > cutFillMap.MaxCutTolerance && value2 < cutFillMap.MaxCutTolerance && value3 > cutFillMap.MaxCutTolerance || value1 < cutFillMap.MaxCutTolerance && value2 > cutFillMap.MaxCutTolerance && value3 < cutFillMap.MaxCutTolerance)
							{
								hypo2 = value2;
								value = GetHeight(tri.B, tri.C, tri.A, value2, value3, value1, cutFillMap.MaxCutTolerance);
							}
							else if (value1 > cutFillMap.MaxCutTolerance && value2 > cutFillMap.MaxCutTolerance && value3 < cutFillMap.MaxCutTolerance || value1 < cutFillMap.MaxCutTolerance && value2 < cutFillMap.MaxCutTolerance && value3 > cutFillMap.MaxCutTolerance)
							{
								hypo2 = value3;
								value = GetHeight(tri.C, tri.A, tri.B, value3, value1, value2, cutFillMap.MaxCutTolerance);
							}

							if (!Double.IsNaN(value))
							{
								// For the cut tolerance only the part above MaxCutTolerance
								// counts, so an odd vertex below the plane means the remainder,
								// not the corner, is the cut part.
								if (hypo2 < cutFillMap.MaxCutTolerance)
								{
									area3 += tri.GetArea(DimensionKind.XYZ) - value;
								}
								else
								{
									area3 += value;
								}
							}


							// Check for fill-areas
							value = Double.NaN;
							hypo2 = Double.NaN;

							if ((value1 < cutFillMap.MaxFillTolerance && value2 > cutFillMap.MaxFillTolerance && value3 > cutFillMap.MaxFillTolerance) || (value1 > cutFillMap.MaxFillTolerance && value2 < cutFillMap.MaxFillTolerance && value3 < cutFillMap.MaxFillTolerance))
							{
								hypo2 = value1;
								value = GetHeight(tri.A, tri.B, tri.C, value1, value2, value3, cutFillMap.MaxFillTolerance);
							}
							else if (value1 > cutFillMap.MaxFillTolerance && value2 < cutFillMap.MaxFillTolerance && value3 > cutFillMap.MaxFillTolerance || value1 < cutFillMap.MaxFillTolerance && value2 > cutFillMap.MaxFillTolerance && value3 < cutFillMap.MaxFillTolerance)
							{
								hypo2 = value2;
								value = GetHeight(tri.B, tri.C, tri.A, value2, value3, value1, cutFillMap.MaxFillTolerance);
							}
							else if (value1 > cutFillMap.MaxFillTolerance && value2 > cutFillMap.MaxFillTolerance && value3 < cutFillMap.MaxFillTolerance || value1 < cutFillMap.MaxFillTolerance && value2 < cutFillMap.MaxFillTolerance && value3 > cutFillMap.MaxFillTolerance)
							{
								hypo2 = value3;
								value = GetHeight(tri.C, tri.A, tri.B, value3, value1, value2, cutFillMap.MaxFillTolerance);
							}

							if (!Double.IsNaN(value))
							{
								// For the fill tolerance the part below MaxFillTolerance counts,
								// so the comparison is mirrored against the cut branch above.
								if (hypo2 < cutFillMap.MaxFillTolerance)
								{
									area4 += value;
								}
								else
								{
									area4 += tri.GetArea(DimensionKind.XYZ) - value;
								}
							}
						}
						#endregion
					}
				}

				if (!tolerancesOnly)
				{
					cutFillMap.CutArea = area;
					cutFillMap.FillArea = area2;
				}

				if (tolerance)
				{
					cutFillMap.CutAreaByTolerance = area3;
					cutFillMap.FillAreaByTolerance = area4;
				}
			}
			#endregion
		}

		/// <summary>
		/// Same classification as CalculateCutFillAreas, but on a polyhedron whose z coordinate
		/// already holds the cut/fill difference, so the vertex z values serve as the cut/fill
		/// values.
		/// </summary>
		internal static unsafe void CalculateCutFillAreasAlongZ(Dumper dumper, RshKernel.Mesh.GPolyhedron* cutFillPolyhedron, ICutFillMap cutFillMap, bool tolerancesOnly)
		{
			Boolean tolerance = cutFillMap.CalculationOptions.HasFlag(CutFillMapCalculationOptions.Tolerance);

			var tinMesh = TinMeshFromGPolyhedron(cutFillPolyhedron);

			if (tinMesh != null)
			{
				Vector3D baseNormal = Vector3D.UnitZ;
				Vector3D cutToleranceNormal = Vector3D.UnitZ;
				Vector3D fillToleranceNormal = Vector3D.UnitZ;
				double value1;
				double value2;
				double value3;

				double area = 0, area2 = 0, area3 = 0, area4 = 0;

				var triangles = tinMesh.GetTriangles();
				var Plane3aplane = new Plane3(baseNormal, 0);
				foreach (Triangle triangle1 in triangles)
				{
					value1 = triangle1.A.GetZ();
					value2 = triangle1.B.GetZ();
					value3 = triangle1.C.GetZ();

					if (!tolerancesOnly)
					{
						#region CalculateCutFillAreas 
						if (value1 >= 0 && value2 >= 0 && value3 >= 0)
						{
							area += triangle1.GetArea(DimensionKind.XY);
						}
						else if (value1 <= 0 && value2 <= 0 && value3 <= 0)
						{
							area2 += triangle1.GetArea(DimensionKind.XY);
						}
						else if (value1 != 0 || value2 != 0 || value3 != 0)
						{
							// At least one value is not equal zero, but not all values are equal zero. The last option using the 
							// else says: All values are equal zero - we can ignore that case in our context.



							// Checks whether some points are above the base plane while some points are below. We consider the z-axis as base plane,
							// since that is the direction in which the cut fill map is calculated. Then we calculate the intersection with the 
							// base plane. Based on this intersection we can split up the triangles and might get one or two sub triangles (at which 
							// we just have look at the area of the triangle).
							// In short: calculate the (sub) areas of cut and fill.

							List<Triangle> onPlane = null;
							List<Triangle> notOnPlane = null;

							// The plane z = 0 splits the crossing triangle; the pieces returned as
							// onPlane are added to cut and those in notOnPlane to fill.
							if (Plane3aplane.Intersects(triangle1, out onPlane, out notOnPlane) == PlaneIntersectionKind.Intersecting)
							{
								foreach (var planeTriangleCut in onPlane)
								{
									area += planeTriangleCut.GetArea(DimensionKind.XY);
								}

								foreach (var planeTriangleFill in notOnPlane)
								{
									area2 += planeTriangleFill.GetArea(DimensionKind.XY);
								}
							}
						}
						#endregion
					}

					if (tolerance)
					{
						#region CalculateCutFillAreasByTolerance
						if (value1 >= cutFillMap.MaxCutTolerance && value2 >= cutFillMap.MaxCutTolerance && value3 >= cutFillMap.MaxCutTolerance)
						{
							area3 += triangle1.GetArea(DimensionKind.XY);
						}
						else if (value1 <= cutFillMap.MaxFillTolerance && value2 <= cutFillMap.MaxFillTolerance && value3 <= cutFillMap.MaxFillTolerance)
						{
							area4 += triangle1.GetArea(DimensionKind.XY);
						}
						else if (!(value1 <= cutFillMap.MaxCutTolerance && value2 <= cutFillMap.MaxCutTolerance && value3 <= cutFillMap.MaxCutTolerance && value1 >= cutFillMap.MaxFillTolerance && value2 >= cutFillMap.MaxFillTolerance && value3 >= cutFillMap.MaxFillTolerance))
						{
							// Check for cut-areas

							List<Triangle> onPlane = null;
							List<Triangle> notOnPlane = null;

							var baseTolerance = new Plane3(cutToleranceNormal, cutFillMap.MaxCutTolerance);
							// Only the onPlane pieces of the cut tolerance split and only the
							// notOnPlane pieces of the fill tolerance split are used, matching the
							// part above the cut limit and below the fill limit.
							if (baseTolerance.Intersects(triangle1, out onPlane, out notOnPlane) == PlaneIntersectionKind.Intersecting)
							{
								foreach (var planeTriangleCut in onPlane)
								{
									area3 += planeTriangleCut.GetArea(DimensionKind.XY);
								}
							}

							// Check for fill-areas
							var baseToleranceFill = new Plane3(fillToleranceNormal, cutFillMap.MaxFillTolerance);
							// onPlane and notOnPlane are passed by ref again here, so the lists
							// from the cut tolerance split are replaced by those of the fill
							// tolerance split.
							if (baseToleranceFill.Intersects(triangle1, out onPlane, out notOnPlane) == PlaneIntersectionKind.Intersecting)
							{
								foreach (var planeTriangleFill in notOnPlane)
								{
									area4 += planeTriangleFill.GetArea(DimensionKind.XY);
								}
							}
						}
						#endregion
					}
				}

				if (!tolerancesOnly)
				{
					cutFillMap.CutArea = area;
					cutFillMap.FillArea = area2;
				}

				if (tolerance)
				{
					cutFillMap.CutAreaByTolerance = area3;
					cutFillMap.FillAreaByTolerance = area4;
				}
			}
		}
		/// <summary>
		/// Volumes are measured against horizontal height planes through the cut/fill polyhedron:
		/// zero for plain cut and fill, and the two tolerance heights for the tolerance volumes.
		/// </summary>
		internal static unsafe void CalculateCutFillVolumesAlongZ(Dumper dumper, RshKernel.Mesh.GPolyhedron* cutFillPolyhedron, ICutFillMap cutFillMap, bool tolerancesOnly)
		{
			double volume;
			double hv3;
			double volume2;
			double sign;

			// All options enabled --> we have to calculate 4 volumes instead of two!
			// cut volume, fill volume, cut volume tolerance, fill volume tolerance
			if (!tolerancesOnly)
			{
				VolumeCalculation.CalculateSurfaceToHeightVolume(dumper, cutFillPolyhedron, 0, out volume, out sign);
				cutFillMap.CutVolume = volume;
				// The second result of CalculateSurfaceToHeightVolume is used as the volume below
				// the height and is negated, so a fill volume is reported as a positive number.
				cutFillMap.FillVolume = -sign;
			}

			if (cutFillMap.CalculationOptions.HasFlag(CutFillMapCalculationOptions.Tolerance))
			{
				VolumeCalculation.CalculateSurfaceToHeightVolume(dumper, cutFillPolyhedron,
					cutFillMap.MaxCutTolerance,
					out volume, out hv3);
				cutFillMap.CutVolumeByTolerance = volume;

				VolumeCalculation.CalculateSurfaceToHeightVolume(dumper, cutFillPolyhedron,
					cutFillMap.MaxFillTolerance,
					out volume2, out hv3);
				// Only the below-height result of the fill tolerance pass is kept; its first
				// output is not stored.
				cutFillMap.FillVolumeByTolerance = -hv3;
			}

		}

		/// <summary>
		/// Counts values inside the closed band [MaxFillTolerance, MaxCutTolerance] and takes the
		/// spread of the values outside it. NaN values are skipped in both counts.
		/// </summary>
		internal static void CalculateToleranceValues(IComparisonMap comparisonMap)
		{
			if (comparisonMap.CalculationOptions.HasFlag(ComparisonMapCalculationOptions.Tolerance))
			{
				double inTol = 0;
				double stdDev2;
				List<double> outTol = new List<double>();
				foreach (var value in comparisonMap.CutFillValues)
				{
					if (!Double.IsNaN(value))
					{
						if (value >= comparisonMap.MaxFillTolerance && value <= comparisonMap.MaxCutTolerance)
						{
							inTol += 1;
						}
						else
							outTol.Add(value);
					}
				}
				// The ratio divides by all values including NaN ones, so NaN vertices lower it.
				// Example: 6 in tolerance of 10 values with 2 NaN gives 0.6, not 0.75.
				comparisonMap.InToleranceRatio = inTol > 0 ? inTol / comparisonMap.CutFillValues.Length : 0;
				comparisonMap.InTolerance = Convert.ToInt32(inTol);

				// A sample standard deviation needs at least two values, so with zero or one
				// out-of-tolerance value the result is NaN.
				if(outTol.Count > 1)
					stdDev2 = outTol.StandardDeviation();	//stdDev
				else
					stdDev2 = double.NaN;	//stdDev

				comparisonMap.StandardDeviationCutFillByTolerance = stdDev2;
				
			}
		}
		/// <summary>
		/// Same rules as the comparison map overload, except that no in-tolerance count is stored.
		/// </summary>
		internal static void CalculateToleranceValues(ICutFillMap cutFillMap)
		{
			if (cutFillMap.CalculationOptions.HasFlag(CutFillMapCalculationOptions.Tolerance))
			{
				int inTol = 0;
				List<double> outTol = new List<double>();
				foreach (var value in cutFillMap.CutFillValues)
				{
					if (!Double.IsNaN(value))
					{
						if (value >= cutFillMap.MaxFillTolerance && value <= cutFillMap.MaxCutTolerance)
						{
							inTol += 1;
						}
						else
							outTol.Add(value);
					}
				}
				// The cast to double is needed because inTol is an int here; integer division
				// would give 0 for every ratio below one.
				cutFillMap.InToleranceRatio = inTol > 0 ? (double)inTol / cutFillMap.CutFillValues.Length : 0;

				double stdDev2;
				if(outTol.Count > 1)
					stdDev2 = outTol.StandardDeviation();	//stdDev
				else
					stdDev2 = double.NaN;	//stdDev
				cutFillMap.StandardDeviationCutFillByTolerance = stdDev2;

			}
		}
		/// <summary>
		/// Gets the <see cref="CreateCutFillMapOptions"/>.
		/// </summary>
		/// <param name="configRoot">The root of the <see cref="ConfigurationManager.AppSettings"/>.</param>
		/// <param name="defaultOptions">The default <see cref="CreateCutFillMapOptions"/>.</param>
		/// <remarks>
		/// If the sub enumerations are defined, they are used. If not nothing happens.
		/// <para>The following configuration entries are evaluated:</para>
		/// <para>1: <i>Comparison Map settings</i></para>
		/// <para><c>Sprout.Pcl.Reshaper.CreateComparisonMap.CompareInspect.AlongZ</c>
		/// <list type="table">
		/// <item>
		/// <term>description</term>
		/// <description>define the load option <see cref="CreateCutFillMapOptions.CompareInspectAlongZ"/>.
		/// </description>
		/// </item>
		/// <item>
		/// <term>valid values</term>
		/// <description>true | false
		/// </description>
		/// </item>
		/// </list>
		/// </para>
		/// <para><c>Sprout.Pcl.Reshaper.CreateComparisonMap.CompareInspect.Perpendicular</c>
		/// <list type="table">
		/// <item>
		/// <term>description</term>
		/// <description>define the load option <see cref="CreateCutFillMapOptions.CompareInspectPerpendicular"/>.
		/// </description>
		/// </item>
		/// <item>
		/// <term>valid values</term>
		/// <description>true | false
		/// </description>
		/// </item>
		/// </list>
		/// </para>
		/// <para><c>Sprout.Pcl.Reshaper.CreateComparisonMap.SubdivisReferenceMesh</c>
		/// <list type="table">
		/// <item>
		/// <term>description</term>
		/// <description>define the load option <see cref="CreateCutFillMapOptions.SubdivisReferenceMesh"/>.
		/// </description>
		/// </item>
		/// <item>
		/// <term>valid values</term>
		/// <description>true | false
		/// </description>
		/// </item>
		/// </list>
		/// </para>
		/// <para><c>Sprout.Pcl.Reshaper.CreateComparisonMap.SubdivisTargetMesh</c>
		/// <list type="table">
		/// <item>
		/// <term>description</term>
		/// <description>define the load option <see cref="CreateCutFillMapOptions.SubdivisTargetMesh"/>.
		/// </description>
		/// </item>
		/// <item>
		/// <term>valid values</term>
		/// <description>true | false
		/// </description>
		/// </item>
		/// </list>
		/// </para>
		/// <para><c>Sprout.Pcl.Reshaper.CreateComparisonMap.RefineReferenceMesh</c>
		/// <list type="table">
		/// <item>
		/// <term>description</term>
		/// <description>define the load option <see cref="CreateCutFillMapOptions.RefineReferenceMesh"/>.
		/// </description>
		/// </item>
		/// <item>
		/// <term>valid values</term>
		/// <description>true | false
		/// </description>
		/// </item>
		/// </list>
		/// </para>
		/// <para><c>Sprout.Pcl.Reshaper.CreateComparisonMap.RefineTargetMesh</c>
		/// <list type="table">
		/// <item>
		/// <term>description</term>
		/// <description>define the load option <see cref="CreateCutFillMapOptions.RefineTargetMesh"/>.
		/// </description>
		/// </item>
		/// <item>
		/// <term>valid values</term>
		/// <description>true | false
		/// </description>
		/// </item>
		/// </list>
		/// </para>
		/// <para><b>Now the configuration entries for CutFillMaps</b></para>
		/// <para><c>Sprout.Pcl.Reshaper.CreateCutFillMap.CompareInspect.AlongZ</c>
		/// <list type="table">
		/// <item>
		/// <term>description</term>
		/// <description>define the load option <see cref="CreateCutFillMapOptions.CompareInspectAlongZ"/>.
		/// </description>
		/// </item>
		/// <item>
		/// <term>valid values</term>
		/// <description>true | false
		/// </description>
		/// </item>
		/// </list>
		/// </para>
		/// <para><c>Sprout.Pcl.Reshaper.CreateCutFillMap.CompareInspect.Perpendicular</c>
		/// <list type="table">
		/// <item>
		/// <term>description</term>
		/// <description>define the load option <see cref="CreateCutFillMapOptions.CompareInspectPerpendicular"/>.
		/// </description>
		/// </item>
		/// <item>
		/// <term>valid values</term>
		/// <description>true | false
		/// </description>
		/// </item>
		/// </list>
		/// </para>
		/// <para><c>Sprout.Pcl.Reshaper.CreateCutFillMap.SubdivisReferenceMesh</c>
		/// <list type="table">
		/// <item>
		/// <term>description</term>
		/// <description>define the load option <see cref="CreateCutFillMapOptions.SubdivisReferenceMesh"/>.
		/// </description>
		/// </item>
		/// <item>
		/// <term>valid values</term>
		/// <description>true | false
		/// </description>
		/// </item>
		/// </list>
		/// </para>
		/// <para><c>Sprout.Pcl.Reshaper.CreateCutFillMap.SubdivisTargetMesh</c>
		/// <list type="table">
		/// <item>
		/// <term>description</term>
		/// <description>define the load option <see cref="CreateCutFillMapOptions.SubdivisTargetMesh"/>.
		/// </description>
		/// </item>
		/// <item>
		/// <term>valid values</term>
		/// <description>true | false
		/// </description>
		/// </item>
		/// </list>
		/// </para>
		/// <para><c>Sprout.Pcl.Reshaper.CreateCutFillMap.RefineReferenceMesh</c>
		/// <list type="table">
		/// <item>
		/// <term>description</term>
		/// <description>define the load option <see cref="CreateCutFillMapOptions.RefineReferenceMesh"/>.
		/// </description>
		/// </item>
		/// <item>
		/// <term>valid values</term>
		/// <description>true | false
		/// </description>
		/// </item>
		/// </list>
		/// </para>
		/// <para><c>Sprout.Pcl.Reshaper.CreateCutFillMap.RefineTargetMesh</c>
		/// <list type="table">
		/// <item>
		/// <term>description</term>
		/// <description>define the load option <see cref="CreateCutFillMapOptions.RefineTargetMesh"/>.
		/// </description>
		/// </item>
		/// <item>
		/// <term>valid values</term>
		/// <description>true | false
		/// </description>
		/// </item>
		/// </list>
		/// </para>
		/// </remarks>
		internal static CreateCutFillMapOptions GetCreateCutFillMapOptions(string configRoot, CreateCutFillMapOptions defaultOptions)
		{
			// Each setting present and parseable as true or false overrides its flag in the
			// default options; a missing or unparseable entry keeps the default flag.
			var initOption = defaultOptions;

			bool compareInspectAlongz = false, compareInspectPerpendicular = false,

				 subdivisReferenceMesh = false, subdivisTargetMesh = false,
				 refineReferenceMesh = false, refineTargetMesh = false,
				 extractThresholdLines = false;

			if (bool.TryParse(ConfigurationManager.AppSettings[configRoot + ".CompareInspect.AlongZ"], out compareInspectAlongz))
			{
				if (compareInspectAlongz)
				{
					initOption = defaultOptions | CreateCutFillMapOptions.CompareInspectAlongZ;
				}
				else
				{
					// This first override starts from defaultOptions and later ones from
					// initOption, so the flags build up in sequence and the order matters only for
					// this first assignment.
					initOption = (defaultOptions & ~CreateCutFillMapOptions.CompareInspectAlongZ);
				}
			}
			if (bool.TryParse(ConfigurationManager.AppSettings[configRoot + ".CompareInspect.Perpendicular"], out compareInspectPerpendicular))
			{
				if (compareInspectPerpendicular)
				{
					initOption = initOption | CreateCutFillMapOptions.CompareInspectPerpendicular;
				}
				else
				{
					initOption = initOption & ~CreateCutFillMapOptions.CompareInspectPerpendicular;
				}
			}
			if (bool.TryParse(ConfigurationManager.AppSettings[configRoot + ".RefineReferenceMesh"], out refineReferenceMesh))
			{
				if (refineReferenceMesh)
				{
					initOption = initOption | CreateCutFillMapOptions.RefineReferenceMesh;
				}
				else
				{
					initOption = initOption & ~CreateCutFillMapOptions.RefineReferenceMesh;
				}
			}

			if (bool.TryParse(ConfigurationManager.AppSettings[configRoot + ".RefineTargetMesh"], out refineTargetMesh))
			{
				if (refineTargetMesh)
				{
					initOption = initOption | CreateCutFillMapOptions.RefineTargetMesh;
				}
				else
				{
					initOption = initOption & ~CreateCutFillMapOptions.RefineTargetMesh;
				}
			}

			if (bool.TryParse(ConfigurationManager.AppSettings[configRoot + ".SubdivisReferenceMesh"], out subdivisReferenceMesh))
			{
				if (subdivisReferenceMesh)
				{
					initOption = initOption | CreateCutFillMapOptions.SubdivisReferenceMesh;
				}
				else
				{
					initOption = initOption & ~CreateCutFillMapOptions.SubdivisReferenceMesh;
				}
			}

			if (bool.TryParse(ConfigurationManager.AppSettings[configRoot + ".SubdivisTargetMesh"], out subdivisTargetMesh))
			{
				if (subdivisTargetMesh)
				{
					initOption = initOption | CreateCutFillMapOptions.SubdivisTargetMesh;
				}
				else
				{
					initOption = initOption & ~CreateCutFillMapOptions.SubdivisTargetMesh;
				}
			}

			if (bool.TryParse(ConfigurationManager.AppSettings[configRoot + ".ExtractThresholdLines"], out extractThresholdLines))
			{
				if (extractThresholdLines)
				{
					initOption = initOption | CreateCutFillMapOptions.ExtractThresholdLines;
				}
				else
				{
					initOption = initOption & ~CreateCutFillMapOptions.ExtractThresholdLines;
				}
			}

			if (Logger.IsInfoEnabled)
			{
				var options = new List<string>();
				if (initOption.HasFlag(CreateCutFillMapOptions.CompareInspectAlongZ))
				{
					options.Add("CompareInspect AlongZ");
				}
				if (initOption.HasFlag(CreateCutFillMapOptions.CompareInspectPerpendicular))
				{
					options.Add("CompareInspect Perpendicular");
				}
				if (initOption.HasFlag(CreateCutFillMapOptions.RefineReferenceMesh))
				{
					options.Add("RefineReferenceMesh");
				}
				if (initOption.HasFlag(CreateCutFillMapOptions.RefineTargetMesh))
				{
					options.Add("RefineTargetMesh");
				}
				if (initOption.HasFlag(CreateCutFillMapOptions.SubdivisReferenceMesh))
				{
					options.Add("SubdivisReferenceMesh");
				}
				if (initOption.HasFlag(CreateCutFillMapOptions.SubdivisTargetMesh))
				{
					options.Add("SubdivisTargetMesh");
				}
				if (initOption.HasFlag(CreateCutFillMapOptions.ExtractThresholdLines))
				{
					options.Add("ExtractThresholdLines");
				}

				Logger.Info("Enabled options {0}", String.Join(", ", options));
			}

			return initOption;
		}
		#endregion
        /// <summary>
        /// Values are single bits so options can be combined and tested with HasFlag.
        /// </summary>
        [Flags]
        internal enum CreateCutFillMapOptions
        {
            None = 0,
            CompareInspectAlongZ = 1,
            CompareInspectPerpendicular = 2,
            RefineReferenceMesh = 4,
            RefineTargetMesh = 8,
            /// <summary>
            /// RefineProjectContour is part of both defaults but has no configuration entry, so it
            /// can never be switched off from the settings.
            /// </summary>
            RefineProjectContour = 16,
            SubdivisReferenceMesh = 32,
            SubdivisTargetMesh = 64,
            ExtractThresholdLines = 128,

            CutFillMapDefault =
                CompareInspectPerpendicular |
                RefineReferenceMesh |
                RefineTargetMesh |
                RefineProjectContour,
            ComparisonMapDefault =
                CompareInspectPerpendicular |
                RefineReferenceMesh |
                RefineTargetMesh |
                RefineProjectContour,
        }


		#region Slope statistics

		/// <summary>
		/// NaN values are dropped first; fewer than two remaining values or a null input gives NaN.
		/// </summary>
		private static double CalculateStandardDeviation(IEnumerable<double> cutFill)
		{
			if (cutFill != null)
			{
				List<double> result = new List<double>();

				foreach (var value in cutFill)
				{
					if (!double.IsNaN(value))
						result.Add(value);
				}
				if (result.Count > 1)
					return result.StandardDeviation();
			}
			return double.NaN;
		}

		#endregion
	}
}

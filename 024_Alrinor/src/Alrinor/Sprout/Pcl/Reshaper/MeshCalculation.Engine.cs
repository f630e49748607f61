using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Pcl.Contracts;
using RshKernel.Mesh;
using static NativeMethods;

namespace Alrinor.Sprout.Pcl.Reshaper
{
	/// <summary>
	/// The engine half of the mesh calculation: meshing, comparison and refinement run in the
	/// RshKernel engine.
	/// </summary>
	partial class MeshCalculation
	{
		public void ApplyConstraints(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IEnumerable<ISurface> surface)
		{
			if (surface == null)
			{
				throw new ArgumentNullException("surface");
			}
			LicenseHelper.ValidateLicense();
			plc_reshaper_run(nameof(ApplyConstraints));
		}

		public void UpdateComparisonMapHistogram(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IComparisonMap comparisonMap)
		{
			if (comparisonMap == null)
			{
				throw new ArgumentNullException("comparisonMap");
			}
			LicenseHelper.ValidateLicense();
			plc_reshaper_run(nameof(UpdateComparisonMapHistogram));
		}

		public void UpdateComparisonMapTolerances(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IComparisonMap comparisonMap, object target)
		{
			if (comparisonMap == null)
			{
				throw new ArgumentNullException("comparisonMap");
			}
			LicenseHelper.ValidateLicense();
			plc_reshaper_run(nameof(UpdateComparisonMapTolerances));
		}

		private void CreateMesh(Dumper dumper, ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, ISurface surface)
		{
			plc_reshaper_run(nameof(CreateMesh));
		}

		internal static void CreateCutFillMap(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, ICutFillMap cutFillMap, ISurface referenceSurface, ISurface targetSurface, CreateCutFillMapOptions options)
		{
			if (cutFillMap == null)
			{
				throw new ArgumentNullException("cutFillMap");
			}
			LicenseHelper.ValidateLicense();
			plc_reshaper_run(nameof(CreateCutFillMap));
		}

		/// <summary>
		/// Compares a surface, mesh or plane reference with a surface or point target.
		/// </summary>
		internal static void CreateComparisonMap(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IComparisonMap comparisonMap, object reference, object target)
		{
			LicenseHelper.ValidateLicense();
			plc_reshaper_run(nameof(CreateComparisonMap));
		}

		/// <summary>
		/// Compares a surface, mesh, plane or point cloud reference with the filtered point cloud revisions.
		/// </summary>
		internal static void CreateComparisonMap(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IComparisonMap comparisonMap, RegionFilter cloudFilter, object reference, IEnumerable<IPointCloudRevision> target)
		{
			LicenseHelper.ValidateLicense();
			plc_reshaper_run(nameof(CreateComparisonMap));
		}

		internal static void UpdateCutFillMapTolerances(Lazy<ITransformationSetProvider> transformationSetProvider, ICutFillMap cutFillMap, ISurface targetSurface, CreateCutFillMapOptions options)
		{
			if (cutFillMap == null)
			{
				throw new ArgumentNullException("cutFillMap");
			}
			LicenseHelper.ValidateLicense();
			plc_reshaper_run(nameof(UpdateCutFillMapTolerances));
		}

		internal static unsafe TinMesh TinMeshFromGPolyhedron(GPolyhedron* polyhedron)
		{
			plc_reshaper_run(nameof(TinMeshFromGPolyhedron));
			return null;
		}

		/// <summary>
		/// Area of the corner triangle that the level line cuts off at <paramref name="a"/>: the level
		/// crosses AB and AC where the linearly interpolated vertex values reach it.
		/// </summary>
		internal static double GetHeight(IPoint3 a, IPoint3 b, IPoint3 c, double valueA, double valueB, double valueC, double level)
		{
			var tb = (level - valueA) / (valueB - valueA);
			var tc = (level - valueA) / (valueC - valueA);
			return tb * tc * new Triangle(a, b, c).GetArea(DimensionKind.XYZ);
		}
	}
}

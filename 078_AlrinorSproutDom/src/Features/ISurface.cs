using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
namespace Alrinor.Sprout.Dom.Features
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(SurfaceMetadata))]
	public interface ISurface : IFeature, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IStyleable, IEquatable<IFeature>, IContainsContours, IEquatable<ISurface>
	{

		SurfaceKind SurfaceKind { get; set; }

		List<IBoundary> Boundaries { get; }

        List<IBreakline> Breaklines { get; }

        List<IContour> Contours { get; }

        IUnconstrainedMesh UnconstrainedMesh { get; }

        List<ISurfaceReference> References { get; set; }

        double MinTriangleSize { get; set; }

        double MaxTriangleSize { get; set; }

        MeshingMethod MeshingMethod { get; set; }

        MeshNormalCalculationMethod NormalCalculationMethod { get; set; }

        double MinorContourInterval { get; set; }

        int MajorContourFrequency { get; set; }

        ContourSmoothingKind ContourSmoothingKind { get; set; }

        int MinNumberOfContourPoints { get; set; }

        bool ApplyMinContourEdgeLength { get; set; }

        double MinContourEdgeLength { get; set; }

        double MaxContourEdgeLength { get; set; }

        int ContourSmoothingIntensity { get; set; }

        SurfaceColorSchema ColorSchema { get; set; }

        /// <summary>
        /// Gets or sets the surface's MVS processing results.
        /// </summary>
        /// <value>The MVS processing results of the surface.</value>
        IMvsProcessingSurfaceResult MvsProcessingResult { get; set; }

	} // ISurface
} // Alrinor.Sprout.Dom.Features

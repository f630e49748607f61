/*
 * Declares building a new mesh from shapes and remeshing existing surfaces; both take an operation
 * unit and a lazily built transformation set provider.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Pcl.Contracts
{
    public interface ICloudMeshing
    {
        /// <summary>
        /// A coordinate reference system is also returned through crs; breaklines, exclusion areas
        /// and boundaries are optional and default to null.
        /// </summary>
        IMesh CreateMesh(ICatalogOperationUnit operationUnit, IEnumerable<IShape> shapes, Lazy<TransformationSetProvider> transformationSetProvider, out CoordinateReferenceSystem crs, IEnumerable<ILine> breaklines = null, IEnumerable<IArea> exclusionAreas = null, IEnumerable<IArea> boundaries = null);
        
        void Remesh(ICatalogOperationUnit operationUnit, IEnumerable<ISurface> surfaces, Lazy<TransformationSetProvider> transformationSetProvider);
    }
}

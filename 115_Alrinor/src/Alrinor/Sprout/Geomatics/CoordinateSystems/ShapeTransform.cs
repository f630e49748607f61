/*
 * Moves shape vertices into the local grid in place by passing them through an
 * ITransformationSetProvider. Both constructors fix the data source, the source CRS and whether
 * that CRS is a local grid or undefined. Transform then picks a branch by the runtime type of each
 * vertex and writes the converted coordinates back into the same object. True means the vertex is
 * now in the local grid or was left as it was; false means the provider gave no local grid
 * position and the vertex is unchanged.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    /// <summary>
    /// ShapeTransform.
    /// </summary>    
    public sealed class ShapeTransform : IShapeTransform
    {
        private readonly ICoordinateReferenceSystem crs;
        /// <summary>
        /// Computed once in the constructor. It gates only the Point3 branch of Transform, because
        /// a Point3 is the one vertex kind that carries no CRS of its own.
        /// </summary>
        private readonly bool isLocalGridOrUndefined;
        public bool IsLocalGridOrUndefined => isLocalGridOrUndefined;
        private readonly IDataSource dataSource;
        private readonly ITransformationSetProvider transformationSetProvider;

        /// <summary>
        /// Creates a shape transform for the given data source and coordinate reference system.
        /// </summary>
        public ShapeTransform(IDataSource _datasource, ICoordinateReferenceSystem _crs, ITransformationSetProvider _transformationSetProvider)
        {
            dataSource = _datasource; 
            crs = _crs;
            isLocalGridOrUndefined = _crs.IsLocalGrid() || _crs.IsUndefined();
            transformationSetProvider = _transformationSetProvider;
        }


        /// <summary>
        /// Creates a shape transform for the data source and coordinate reference system of the given feature.
        /// </summary>        
        public ShapeTransform(IFeature feature, ITransformationSetProvider transformationSetProvider)
        {
            dataSource = feature.DataSource();
            crs = feature.CRS;
            isLocalGridOrUndefined = crs.IsLocalGrid() || crs.IsUndefined();
            this.transformationSetProvider = transformationSetProvider;
        }

        /// <inheritdoc />
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Transform(IShape shape, IPoint3 vertex)
        {            
            // Branch order matters: a vertex that is both an ITechnicalPoint and an IPosition
            // always takes this branch.
            if (vertex is ITechnicalPoint asTechnicalPoint)
            {
                if (asTechnicalPoint.Position.IsLocalGrid())
                {
                    // Already in local grid.
                    return true;
                }
                // Converts the technical point alone, without the data source. If
                // LocalGridPosition is null, Position is not touched and the method returns false.
                var position = transformationSetProvider.Convert(asTechnicalPoint).LocalGridPosition;
                if (position != null)
                {
                    asTechnicalPoint.Position = position;
                    return true;
                }
                return false;                
            }
            else if (vertex is IPosition pos)
            {
                // Call functions from transformation.               
                var position = transformationSetProvider.Convert(dataSource, pos).LocalGridPosition;

                if (position != null)
                {
                    // Writes each field into the existing object so the shape keeps the same
                    // position instance. CRS, undulation and quality are taken over along with X,
                    // Y and Z.
                    pos.CRS = position.CRS;
                    pos.X = position.X;
                    pos.Y = position.Y;
                    pos.Z = position.Z;
                    pos.Undulation = position.Undulation;
                    pos.Quality = position.Quality;
                    return true;
                }
                return false;                
            }             
            else if (!isLocalGridOrUndefined && vertex is Point3 asPoint3)
            {
                // A Point3 has no CRS, so it is wrapped in a Position tagged with this transform's
                // CRS to give the provider the source system. Only X, Y and Z are written back.
                IPosition position = new Position(asPoint3);
                position.CRS = crs;
                position = transformationSetProvider.Convert(dataSource, position).LocalGridPosition;

                if (position != null)
                {
                    asPoint3.X = position.X;
                    asPoint3.Y = position.Y;
                    asPoint3.Z = position.Z;
                    return true;
                }
                return false;                                
            }

            // Any other vertex type, or a Point3 when the CRS is a local grid or undefined, is
            // left untouched and reported as success.
            return true;
        }

        /// <inheritdoc />
        [return: MarshalAs(UnmanagedType.U1)]
        public bool TransformNormal(IShape shape, ref Vector3D vertex)
        {
            // Normals are not transformed; the vector is left as it is and success is returned.
            return true;
        }
    }
}

using PropertyChanged;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    using MetadataType = CoordinateSystems.TransformationSetMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface ITransformationSet : IGroupable, IEquatable<IGroupable>, IEquatable<ITransformationSet>
    {
        /// <summary>
        /// Name of transformation set
        /// </summary>
        string Name
        {
            get;
            set;
        }
        /// <summary>
        /// Kind of transformation set
        /// </summary>
        TransformationSetKind TransformationSetKind
        {
            get;
            set;
        }
        /// <summary>
        /// General flags
        /// </summary>
        TransformationSetFlags TransformationSetFlags
        {
            get;
            set;
        }
        /// <summary>
        /// Ellipsoid similar to target datum.
        /// </summary>
        IEllipsoid Ellipsoid
        {
            get;
            set;
        }
        /// <summary>
        /// Projection to be applied.
        /// </summary>
        Projections.IProjection Projection
        {
            get;
            set;
        }
        /// <summary>
        /// Datum transfromation parameters.
        /// </summary>
        Transformations.ITransformation DatumTransformation
        {
            get;
            set;
        }
        /// <summary>
        /// Posprojective transformation parameters.
        /// </summary>
        Transformations.ITransformation ProjectedTransformation
        {
            get;
            set;
        }
        /// <summary>
        /// Local transformation parameters.
        /// </summary>
        Transformations.ITransformation LocalTransformation
        {
            get;
            set;
        }
        /// <summary>
        /// Cscs model used.
        /// </summary>
        ICscsModel CscsModel
        {
            get;
            set;
        }
        /// <summary>
        /// Geoid model used.
        /// </summary>
        IGeoidModel GeoidModel
        {
            get;
            set;
        }
        /// <summary>
        /// Geodetic datum the transformation set takes to.
        /// </summary>
        GeodeticDatumKind TargetDatum
        {
            get;
            set;
        }

        ResidualDistributionKind ResidualDistributionKind
        {
            get;
            set;
        }

        /// <summary>
        /// Definition of particpants using this transformation set
        /// </summary>
        List<IEntity> Owners { get; }
    }
}

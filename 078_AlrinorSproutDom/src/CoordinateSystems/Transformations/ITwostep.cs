namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;

    /// <summary>
    ///   Defines a two-step transformation.
    /// </summary>
    /// <remarks>
    ///   A two-step transformation transforms coordinates between a base set of coordinate systems considering always a
    ///   projection and a datum transformation.
    /// </remarks>
    [MetadataTypeAttribute(typeof(TwostepMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface ITwostep : ITransformationParam, IMetadataProvider, IEquatable<ITransformationParam>, IEquatable<ITwostep>
    {
        /// <summary>
        /// Gets or sets the position transformation associated.
        /// </summary>
        /// <value>The position transformation.</value>
        ITransformationParam PositionTransformation { get; set; }

        /// <summary>
        /// Gets or sets the height transformation associated.
        /// </summary>
        /// <value>The height transformation.</value>
        ITransformationParam HeightTransformation { get; set; }

        /// <summary>
        /// Gets or sets the vertical height kind associated.
        /// </summary>
        /// <value>The vertical height kind associated.</value>
        HeightKind HeightKind { get; set; }

        /// <summary>
        /// Gets or sets the ellipsoid.
        /// </summary>
        /// <value>The ellipsoid.</value>
        IEllipsoid Ellipsoid { get; set; }

        /// <summary>
        /// Gets or sets the three-dimensional datum transformation.
        /// </summary>
        /// <value>The three dimensional datum transformation.</value>
        IHelmert3D DatumTransformation { get; set; }

        /// <summary>
        /// Gets or sets the original name of the datum transformation.
        /// </summary>
        /// <value>The original name of the datum transformation</value>
        /// <remarks>
        ///   This property is used at persistence.
        /// </remarks>
        string OriginalDatumTransformationName { get; set; }

        /// <summary>
        /// Gets or sets the map projection.
        /// </summary>
        /// <value>The map projection.</value>
        IProjectionParam Projection { get; set; }

        /// <summary>
        /// Gets or sets the original name of the projection.
        /// </summary>
        /// <value>The original name of the projection.</value>
        /// <remarks>
        ///   This property is used at persistence.
        /// </remarks>
        string OriginalProjectionName { get; set; }
    }
}

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;

    /// <summary>
    ///   Defines an onestep transformation.
    /// </summary>
    /// <remarks>
    ///   An onestep transformation transforms coordinates between a base set of coordinate systems considering one or
    ///   more datum transformations and one or more map projections at the same time.
    /// </remarks>
    [MetadataTypeAttribute(typeof(OnestepMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IOnestep : ITransformationParam, IMetadataProvider, IEquatable<ITransformationParam>, IEquatable<IOnestep>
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
        /// <value>The vertical height kind associated..</value>
        HeightKind HeightKind { get; set; }

        /// <summary>
        /// Gets or sets the projection.
        /// </summary>
        /// <value>The projection.</value>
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

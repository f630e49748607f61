namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Defines a hybrid three-dimensional transformation which merges two one-dimensional or (and) 
    /// two-dimensional transformations.
    /// </summary>
    [MetadataTypeAttribute(typeof(Hybrid3DMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IHybrid3D : ITransformationParam, IMetadataProvider, IEquatable<ITransformationParam>, IEquatable<IHybrid3D>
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
        /// Gets or sets a value indicating the use of the ellipsoidal height of the reference system.
        /// </summary>
        /// <value>The reference height kind used.</value>
        HeightKind HeightKind { get; set; }
    }
}

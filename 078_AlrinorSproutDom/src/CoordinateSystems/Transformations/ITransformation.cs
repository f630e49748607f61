namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Defines an interface for a transformation with metadata.
    /// </summary>
    [MetadataTypeAttribute(typeof (TransformationMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface ITransformation : IMetadataProvider, IEquatable<ITransformation>
    {
        /// <summary>
        /// Gets or sets the name of the transformation.
        /// </summary>
        /// <value>The name of the transformation.</value>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the transformation parameter of this transformation.
        /// </summary>
        /// <value>The transformation parameter of this transformation.</value>
        ITransformationParam TransformationParam { get; set; }

        /// <summary>
        /// Gets or sets the associated control point pairs.
        /// </summary>
        /// <value> The associated control point pairs.</value>
        List<IControlPointPair> ControlPointPairs { get; set; }
    }
}

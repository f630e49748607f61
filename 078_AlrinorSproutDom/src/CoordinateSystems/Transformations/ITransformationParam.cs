namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Defines an interface for a transformation parameter.
    /// </summary>
    [MetadataTypeAttribute(typeof (TransformationParamMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface ITransformationParam : IMetadataProvider, IEquatable<ITransformationParam>
    {
        /// <summary>
        /// Gets or sets the variance.
        /// </summary>
        /// <value>The variance.</value>
        double Variance { get; set; }
    }
}

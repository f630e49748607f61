namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ImageTransformationMetadata))]
    public interface IImageTransformation : IMetadataProvider, IEquatable<IImageTransformation>
    {
        /// <summary>
        /// Gets or sets the ICoordinateReferenceSystem of the target.
        /// </summary>
        ICoordinateReferenceSystem CRS { get; set; }

        /// <summary>
        /// Gets or sets the transformation parameters.
        /// </summary>
        ITransformationParam TransformationParam { get; set; }

        /// <summary>
        /// Gets or sets the control point pairs.
        /// </summary>
        List<IControlPointPair> ControlPointPairs { get; set; }
    }
}

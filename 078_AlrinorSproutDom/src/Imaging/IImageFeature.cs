namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using System;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ImageFeatureMetadata))]
    public interface IImageFeature : IMetadataProvider, IEquatable<IImageFeature>
    {
        /// <summary>
        /// Gets or sets the key point id
        /// </summary>
        int KeyPointId { get; set; }

        /// <summary>
        /// Gets or sets the position
        /// </summary>
        Vector2D Position { get; set; }
    }
}

namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Model;
    using System;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MvsProcessingImageResultMetadata))]
    public interface IMvsProcessingImageResult : IMetadataProvider, IEquatable<IMvsProcessingImageResult>
    {
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        string Result { get; set; }
    }
}

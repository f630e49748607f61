namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ImageStationMetadata))]
    public interface IImageStation : IMetadataProvider, IEquatable<IImageStation>
    {
        /// <summary>
        /// Gets or sets the setup.
        /// </summary>
        ISetup Setup { get; set; }

        /// <summary>
        /// Gets the images.
        /// </summary>
        List<IImage> Images { get; }
    }
}

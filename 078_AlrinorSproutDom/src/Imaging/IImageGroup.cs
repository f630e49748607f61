namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ImageGroupMetadata))]
    public interface IImageGroup : IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<IImageGroup>
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the date time.
        /// </summary>
        /// <value>
        /// The date time.
        /// </value>
        DateTime DateTime { get; set; }

        /// <summary>
        /// Gets the image stations.
        /// </summary>
        /// <value>
        /// The image stations.
        /// </value>
        List<IImageStation> ImageStations { get; }

        /// <summary>
        /// Gets or sets the stereo pair application.
        /// </summary>
        /// <value>
        /// The stereo pair application.
        /// </value>
        IStereoPairApplication StereoPairApplication { get; set; }

        /// <summary>
        /// Gets or sets the MVS application.
        /// </summary>
        /// <value>
        /// The MVS application.
        /// </value>
        IMvsApplication MvsApplication { get; set; }

        /// <summary>
        /// Gets or sets the orientation quality.
        /// </summary>
        /// <value>
        /// The orientation quality.
        /// </value>
        double OrientationQuality { get; set; }
    }
}

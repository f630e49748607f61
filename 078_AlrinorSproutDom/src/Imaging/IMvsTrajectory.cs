namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MvsTrajectoryMetadata))]
    public interface IMvsTrajectory : IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<IMvsTrajectory>
    {
        /// <summary>
        /// the name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the date time.
        /// </summary>
        DateTime StartDateTime { get; set; }

        DateTime EndDateTime { get; set; }

        /// <summary>
        /// Gets the images.
        /// </summary>
        List<IImage> Images { get; }

        /// <summary>
        /// Gets or sets the name of the platform.
        /// </summary>
        /// <remarks>
        /// The name could be a manufacturer defined name.
        /// </remarks>
        string PlatformName { get; set; }

        /// <summary>
        /// Gets or sets the serial number of the platform
        /// </summary>
        /// <remarks>
        /// Reference to <see cref="SysConfigResponse.deviceSerial"/>.
        /// </remarks>
        string PlatformSerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the firmware version.
        /// </summary>
        VersionInfo PlatformFirmwareVersion { get; set; }
    }
}

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math;

using System;
using System.CodeDom.Compiler;
namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
    /// Contains information about pitch, roll and yaw.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSAttitudeInfoMetadata))]
	public interface IGNSSAttitudeInfo : IMetadataProvider, IEquatable<IGNSSAttitudeInfo>
	{
		/// <summary>
        /// Gets or sets the attitude.
        /// </summary>
        /// <value>The attitude.</value>
        Quaternion4D Attitude { get; set; }

        /// <summary>
        /// Gets or sets the attitude quality.
        /// </summary>
        /// <value>The attitude quality.</value>
        IQuality AttitudeQuality { get; set; }

        /// <summary>
        /// Gets or sets the maximum tilt.
        /// </summary>
        /// <value>The maximum tilt.</value>
        double MaximumTilt { get; set; }

        /// <summary>
        /// Gets or sets the maximum tilt quality.
        /// </summary>
        /// <value>The maximum tilt quality.</value>
        double MaximumTiltQuality { get; set; }

        /// <summary>
        /// Gets or sets the angular velocity northing.
        /// </summary>
        /// <value>The angular velocity northing.</value>
        double AngularVelocityNorthing { get; set; }

        /// <summary>
        /// Gets or sets the angular velocity easting.
        /// </summary>
        /// <value>The angular velocity easting.</value>
        double AngularVelocityEasting { get; set; }

        /// <summary>
        /// Gets or sets the angular velocity up.
        /// </summary>
        /// <value>The angular velocity up.</value>
        double AngularVelocityUp { get; set; }

        /// <summary>
        /// Gets or sets the angular velocity quality.
        /// </summary>
        /// <value>The angular velocity quality.</value>
        IQuality AngularVelocityQuality { get; set; }

        /// <summary>
        /// Gets or sets the lever arm northing.
        /// </summary>
        /// <value>The lever arm northing.</value>
        double LeverArmNorthing { get; set; }

        /// <summary>
        /// Gets or sets the lever arm easting.
        /// </summary>
        /// <value>The lever arm easting.</value>
        double LeverArmEasting { get; set; }

        /// <summary>
        /// Gets or sets the lever arm up.
        /// </summary>
        /// <value>The lever arm up.</value>
        double LeverArmUp { get; set; }
	} // IGNSSAttitudeInfo
} // Alrinor.Sprout.Dom.Gnss

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math.Units;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Contains coefficients to compute the ion corrections.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSComputedIonoModelMetadata))]
    public interface IGNSSComputedIonoModel : IMetadataProvider, IEquatable<IGNSSComputedIonoModel>
    {

        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        /// <value>The latitude.</value>
        double OriginLatitude { get; set; }

        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        /// <value>The longitude.</value>
        double OriginLongitude { get; set; }

        /// <summary>
        /// Gets or sets the time.
        /// </summary>
        /// <value>The time.</value>
        GPSTime OriginTime { get; set; }

        /// <summary>
        /// Gets or sets the selected epoch.
        /// </summary>
        /// <value>The selected epoch.</value>
        GPSTime SelectedEpoch { get; set; }

        /// <summary>
        /// Gets or sets the selected validity.
        /// </summary>
        /// <value>The selected validity.</value>
        TimeSpan SelectedValidity { get; set; }

        /// <summary>
        /// Gets or sets the used epoch.
        /// </summary>
        /// <value>The used epoch.</value>
        GPSTime UsedEpoch { get; set; }

        /// <summary>
        /// Gets or sets the used validity.
        /// </summary>
        /// <value>The used validity.</value>
        TimeSpan UsedValidity { get; set; }

        /// <summary>
        /// Gets or sets the coefficients.
        /// </summary>
        /// <value>The coefficients.</value>
        List<GNSSIonoCoefficient> Coefficients { get; set; }


    } // IGNSSComputedIonoModel
} // Alrinor.Sprout.Dom.Gnss

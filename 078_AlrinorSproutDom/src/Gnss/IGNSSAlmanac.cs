using Alrinor.Sprout.Model;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Represents Keplerian Almanac Parameters.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSAlmanacMetadata))]
    public interface IGNSSAlmanac : IMetadataProvider, System.IEquatable<IGNSSAlmanac>
    {
        /// <summary>
        /// Gets or sets the sv.
        /// </summary>
        /// <value>The sv.</value>
        byte SvId { get; set; }

        /// <summary>
        /// Gets or sets the WN.
        /// </summary>
        /// <value>The WN.</value>
        ushort WN { get; set; }

        /// <summary>
        /// Gets or sets the toa.
        /// </summary>
        /// <value>The toa.</value>
        uint Toa { get; set; }

        /// <summary>
        /// Gets or sets the health.
        /// </summary>
        /// <value>The health.</value>
        ushort Health { get; set; }

        /// <summary>
        /// Gets or sets the M0.
        /// </summary>
        /// <value>The M0.</value>
        double M0 { get; set; }

        /// <summary>
        /// Gets or sets the eccentricity.
        /// </summary>
        /// <value>The eccentricity.</value>
        double Eccentricity { get; set; }

        /// <summary>
        /// Gets or sets the sqrt a.
        /// </summary>
        /// <value>The sqrt a.</value>
        double SqrtA { get; set; }

        /// <summary>
        /// Gets or sets the omega0.
        /// </summary>
        /// <value>The omega0.</value>
        double Omega0 { get; set; }

        /// <summary>
        /// Gets or sets the omega dot.
        /// </summary>
        /// <value>The omega dot.</value>
        double OmegaDot { get; set; }

        /// <summary>
        /// Gets or sets the arg perigee.
        /// </summary>
        /// <value>The arg perigee.</value>
        double ArgPerigee { get; set; }

        /// <summary>
        /// Gets or sets the I0.
        /// </summary>
        /// <value>The I0.</value>
        double I0 { get; set; }

        /// <summary>
        /// Gets or sets the af0.
        /// </summary>
        /// <value>The af0.</value>
        double Af0 { get; set; }

        /// <summary>
        /// Gets or sets the af1.
        /// </summary>
        /// <value>The af1.</value>
        double Af1 { get; set; }
    } // IGNSSAlmanac
} // Alrinor.Sprout.Dom.Gnss

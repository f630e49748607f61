using Alrinor.Sprout.Model;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Represents Beidou Clock Parameters.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(BeidouClockMetadata))]
    public interface IBeidouClock : IMetadataProvider, System.IEquatable<IBeidouClock>
    {
        /// <summary>
        /// Gets or sets the WN.
        /// </summary>
        /// <value>The WN.</value>
        ushort WN { get; set; }

        /// <summary>
        /// Gets or sets the tow.
        /// </summary>
        /// <value>The tow.</value>
        uint Tow { get; set; }

        /// <summary>
        /// Gets or sets the A0.
        /// </summary>
        /// <value>The A0.</value>
        double A0 { get; set; }

        /// <summary>
        /// Gets or sets the A1.
        /// </summary>
        /// <value>The A1.</value>
        double A1 { get; set; }

        /// <summary>
        /// Gets or sets the delta TLS.
        /// </summary>
        /// <value>The delta TLS.</value>
        sbyte DeltaTls { get; set; }

        /// <summary>
        /// Gets or sets the WN LSF.
        /// </summary>
        /// <value>The WN LSF.</value>
        ushort WNlsf { get; set; }

        /// <summary>
        /// Gets or sets the DN.
        /// </summary>
        /// <value>The DN.</value>
        uint DN { get; set; }

        /// <summary>
        /// Gets or sets the delta tlsf.
        /// </summary>
        /// <value>The delta tlsf.</value>
        sbyte DeltaTlsf { get; set; }

        /// <summary>
        /// Gets or sets the A0G.
        /// </summary>
        /// <value>The A0G.</value>
        double A0G { get; set; }

        /// <summary>
        /// Gets or sets the A1G.
        /// </summary>
        /// <value>The A1G.</value>
        double A1G { get; set; }

        /// <summary>
        /// Gets or sets the A0E.
        /// </summary>
        /// <value>The A0E.</value>
        double A0E { get; set; }

        /// <summary>
        /// Gets or sets the A1E.
        /// </summary>
        /// <value>The A1E.</value>
        double A1E { get; set; }

        /// <summary>
        /// Gets or sets the A0R.
        /// </summary>
        /// <value>The A0R.</value>
        double A0R { get; set; }

        /// <summary>
        /// Gets or sets the A1R.
        /// </summary>
        /// <value>The A1R.</value>
        double A1R { get; set; }
    } // IBeidouClock
} // Alrinor.Sprout.Dom.Gnss

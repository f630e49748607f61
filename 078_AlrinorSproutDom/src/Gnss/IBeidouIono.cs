using Alrinor.Sprout.Model;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Represents Beidou Ionospheric Correction Coefficients.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(BeidouIonoMetadata))]
	public interface IBeidouIono : IMetadataProvider, System.IEquatable<IBeidouIono>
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
        /// Gets or sets the A2.
        /// </summary>
        /// <value>The A2.</value>
        double A2 { get; set; }

        /// <summary>
        /// Gets or sets the A3.
        /// </summary>
        /// <value>The A3.</value>
        double A3 { get; set; }

        /// <summary>
        /// Gets or sets the B0.
        /// </summary>
        /// <value>The B0.</value>
        double B0 { get; set; }

        /// <summary>
        /// Gets or sets the B1.
        /// </summary>
        /// <value>The B1.</value>
        double B1 { get; set; }

        /// <summary>
        /// Gets or sets the B2.
        /// </summary>
        /// <value>The B2.</value>
        double B2 { get; set; }

        /// <summary>
        /// Gets or sets the B3.
        /// </summary>
        /// <value>The B3.</value>
        double B3 { get; set; }
	} // IBeidouIono
} // Alrinor.Sprout.Dom.Gnss

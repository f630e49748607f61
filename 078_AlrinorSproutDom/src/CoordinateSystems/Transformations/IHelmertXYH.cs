namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;

    /// <summary>
    ///   Defines a merged Helmert transformation from a Helmert 2D transformation for position coordinates and
    ///   a shift for the height.
    /// </summary>
    [MetadataTypeAttribute(typeof(HelmertXYHMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IHelmertXYH : IHelmert2D, IEquatable<IHelmertXYH>
    {
        /// <summary>
        ///   Gets or sets the height shift.
        /// </summary>
        /// <value>The height shift.</value>
        double HeightShift { get; set; }

        /// <summary>
        ///   Gets or sets the standard deviation of the height shift.
        /// </summary>
        /// <value>The standard deviation of the height shift.</value>
        double StandardDeviationHeightShift { get; set; }
    }
}

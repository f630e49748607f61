namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    /// <summary>
    ///   Defines the navigation format of Universal Transverse Mercator (UTM) projection.
    /// </summary>
    [MetadataTypeAttribute(typeof(UtmMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IUtm : IMetadataProvider, IEquatable<IUtm>
    {
        /// <summary>
        ///   Gets or sets the zone number of the UTM grid.
        /// </summary>
        /// <value>The zone number of the UTM grid.</value>
        int ZoneNumber { get; set; }

        /// <summary>
        ///   Gets or sets the hemisphere of the UTM grid, north or south.
        /// </summary>
        /// <value>The hemisphere of the UTM grid, north or south.</value>
        Hemisphere Hemisphere { get; set; }
    }
}

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Defines an interface for a control point.
    /// </summary>
    [MetadataTypeAttribute(typeof (ControlPointMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IControlPoint : IPoint3, IMetadataProvider, IEquatable<IControlPoint>
    {
        /// <summary>
        /// Gets or sets the point ID.
        /// </summary>
        /// <value>The point ID.</value>
        string PointId { get; set; }

        /// <summary>
        /// Gets or sets the point role.
        /// </summary>
        /// <value>The point role.</value>
        PointRole PointRole { get; set; }

        /// <summary>
        /// Gets or sets the date time of this control point.
        /// </summary>
        /// <value>The date time of this control point.</value>
        DateTime DateTime { get; set; }

        /// <summary>
        /// Gets or sets the positional information of this control point.
        /// </summary>
        /// <value>The positional information of this control point.</value>
        IPosition Position { get; set; }
    }
}

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;

    /// <summary>
    ///   Defines an associated pair of control points.
    /// </summary>
    [MetadataTypeAttribute(typeof(ControlPointPairMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IControlPointPair : IMetadataProvider, IEquatable<IControlPointPair>
    {
        /// <summary>
        /// Gets or sets the source control point.
        /// </summary>
        /// <value> The source control point.</value>
        IControlPoint SourcePoint { get; set; }

        /// <summary>
        /// Gets or sets the destination control point.
        /// </summary>
        /// <value> The destination control point.</value>
        IControlPoint DestinationPoint { get; set; }

        /// <summary>
        /// Gets or sets the control point usage.
        /// </summary>
        /// <value> The control point usage.</value>
        ControlPointUsage ControlPointUsage { get; set; }

        /// <summary>
        /// Gets or sets the difference between the destination point and the transformed source point.
        /// </summary>
        /// <value>The difference between the destination point and the transformed source point</value>
        Vector3D DestinationResidual { get; set; }
    }
}

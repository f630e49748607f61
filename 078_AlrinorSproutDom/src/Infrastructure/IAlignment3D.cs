namespace Alrinor.Sprout.Dom.Infrastructure
{
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using System;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(Alignment3DMetadata))]
    public interface IAlignment3D : IMetadataProvider, IEquatable<IAlignment3D>
    {
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        AlignmentState State { get; set; }

        /// <summary>
        /// Gets or sets the shape.
        /// </summary>
        /// <value>
        /// The shape.
        /// </value>
        ICurve Shape { get; set; }

        /// <summary>
        /// Gets or sets the vertical.
        /// </summary>
        /// <value>
        /// The vertical.
        /// </value>
        IVerticalAlignment Vertical { get; set; }
    }
}

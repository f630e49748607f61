namespace Alrinor.Sprout.Dom.Features {
    /// <summary>
    /// A description class defines the the transform behavior on the block reference according to its block attributes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(BlockAttributeTransformationsMetadata))]
    public interface IBlockAttributeTransformations : Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IBlockAttributeTransformations> {
        
        /// <summary>
        /// Gets or sets the distance unit used for scaling.
        /// </summary>
        Alrinor.Sprout.Math.Units.LinearUnit DistanceUnit { get; set; }
        
        /// <summary>
        /// Gets or sets the angular unit used for rotations.
        /// </summary>
        Alrinor.Sprout.Math.Units.AngularUnit AngularUnit { get; set; }

        /// <summary>
        /// Get or sets the tag name of the block scaling attribute in X direction.
        /// </summary>
        string ScalingAttributeX { get; set; }

        /// <summary>
        /// Get or sets the tag name of the block scaling attribute in Y direction.
        /// </summary>
        string ScalingAttributeY { get; set; }

        /// <summary>
        /// Get or sets the tag name of the block scaling attribute in Z direction.
        /// </summary>
        string ScalingAttributeZ { get; set; }

        /// <summary>
        /// Get or sets the default scaling.
        /// </summary>
        Alrinor.Sprout.Math.Vector3D DefaultScaling { get; set; }
        
        /// <summary>
        /// Gets or sets the scaling mode of the block reference.
        /// </summary>
        BlockScalingMode ScalingMode { get; set; }

        /// <summary>
        /// Get or sets the reference length for the scaling parameters.
        /// </summary>
        Alrinor.Sprout.Math.Vector3D ScalingReferenceLength { get; set; }

        /// <summary>
        /// Get or sets the tag name of the block shift attributes in X direction.
        /// </summary>
        string ShiftAttributeX { get; set; }

        /// <summary>
        /// Get or sets the tag name of the block shift attribute in Y direction.
        /// </summary>
        string ShiftAttributeY { get; set; }

        /// <summary>
        /// Get or sets the tag name of the block shift attribute in Z direction.
        /// </summary>
        string ShiftAttributeZ { get; set; }

        /// <summary>
        /// Get or sets the tag name of the block rotation attribute in X direction.
        /// </summary>
        string RotationAttributeX { get; set; }

        /// <summary>
        /// Get or sets the tag name of the block rotation attribute in Y direction.
        /// </summary>
        string RotationAttributeY { get; set; }

        /// <summary>
        /// Get or sets the tag name of the block rotation attribute in Z direction.
        /// </summary>
        string RotationAttributeZ { get; set; }
    }
}

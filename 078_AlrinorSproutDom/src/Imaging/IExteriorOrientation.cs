namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using System;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ExteriorOrientationMetadata))]
    public interface IExteriorOrientation : IMetadataProvider, IEquatable<IExteriorOrientation>
    {
        /// <summary>
        /// Gets or sets the principal point.
        /// </summary>
        Vector3D PrincipalPoint { get; set; }

        /// <summary>
        /// Gets or sets phi. Rotation about the primary axis (the first axis to be rotated, ω).
        /// </summary>
        double Phi { get; set; }

        /// <summary>
        /// Gets or sets theta. Rotation about the secondary axis (the second axis to be rotated, φ).
        /// </summary>
        double Theta { get; set; }

        /// <summary>
        /// Gets or sets kappa. Roration about the third axis (the third axis to be rotated, κ).
        /// </summary>
        double Kappa { get; set; }
    }
}

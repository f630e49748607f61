namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using System;

    /// <summary>
    /// Location and orientation of an image evaluated by MVS image orientation process. Together with the corresponding <see cref="ISetup"/> from <see cref="Alrinor.Sprout.Dom.Imaging.IImage.InstrumentSetup"/> it defines the location and orientation used for monoplotting operations.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CameraPoseMetadata))]
    public interface ICameraPose : ISetup, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<ISetup>, IEquatable<ICameraPose>
    {
        /// <summary>
        /// Gets or sets the attitude.
        /// </summary>
        Matrix4D Attitude { get; set; }

        /// <summary>
        /// Gets or sets the quality of the <see cref="ICameraPose.Attitude"/> evaluation.
        /// </summary>
        IQuality AttitudeQuality { get; set; }

        /// <summary>
        /// Gets or sets the coordinate reference system used to describe <see cref="ICameraPose.Attitude"/> evaluated by MVS.
        /// </summary>
        ICoordinateReferenceSystem AttitudeCRS { get; set; }

        /// <summary>
        /// Gets or sets omega phi kappa relative to <see cref="ICameraPose.AttitudeCRS"/>.
        /// </summary>
        Vector3D OmegaPhiKappa { get; set; }

        /// <summary>
        /// Gets or sets the standard deviation to <see cref="ICameraPose.OmegaPhiKappa"/>.
        /// </summary>
        Vector3D StandardDeviationOmegaPhiKappa { get; set; }

        /// <summary>
        /// Gets or sets the SPC centeroid.
        /// </summary>
        Vector3D SPCCenteroid { get; set; }

        /// <summary>
        /// Gets or sets mean RMS reprojection error of <see cref="ICameraPose.Attitude"/> evaluation.
        /// </summary>
        double RMSReprojectionError { get; set; }
            
        /// <summary>
        /// Gets or sets number of tie points used for the attitude evaluation of <see cref="ICameraPose.Attitude"/>.
        /// </summary>
        int TiePointCount { get; set; }

        /// <summary>
        /// Gets the source <see cref="ITechnicalPoint"/>. Formally set as the source CameraPose coordinate of type <see cref="IPosition"/> is changed.
        /// </summary>
        ITechnicalPoint SourceTechnicalPoint { get; }

        /// <summary>
        /// Gets the source <see cref="IPosition"/>.
        /// </summary>
        IPosition SourcePosition { get; }

        /// <summary>
        /// Gets the source attitude.
        /// </summary>
        Matrix4D SourceAttitude { get; }

        /// <summary>
        /// Gets the quality of the <see cref="ICameraPose.SourceAttitude"/> evaluation.
        /// </summary>
        IQuality SourceAttitudeQuality { get; }

        /// <summary>
        /// Gets the coordinate reference system used to describe <see cref="ICameraPose.SourceAttitude"/> evaluated by MVS.
        /// </summary>
        ICoordinateReferenceSystem SourceAttitudeCRS { get; }

        /// <summary>
        /// Gets or sets the GNSS instrument configuration.
        /// </summary>
        IGNSSInstrumentSetup GNSSInstrumentSetup { get; set; }

        /// <summary>
        /// Gets or sets the lever arm in instrument coordinates of device.
        /// </summary>
        Vector3D LeverArm { get; set; }
    }
}

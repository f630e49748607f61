namespace Alrinor.Sprout.Dom.Project
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CameraFlightTemplateMetadata))]
    public interface ICameraFlightTemplate : IMetadataProvider, IEquatable<ICameraFlightTemplate>
    {
        string Name { get; set; }
        DateTime Created { get; set; }
        CameraFlightMethod Method { get; set; }
        List<Vector3D> CameraTrajectory { get; set; }
        List<Vector3D> LookAtTrajectory { get; set; }
        Features.IFeature CameraFeature { get; set; }
        Features.IFeature LookAtFeature { get; set; }
        IOffset CameraOffset { get; set; }
        IOffset LookAtOffset { get; set; }
        double Distance { get; set; }
        double Angle { get; set; }
        TimeSpan Duration { get; set; }
        int FramesPerSeconds { get; set; }
        VideoFormat VideoFormat { get; set; }
        Vector2D VideoResolution { get; set; }
    }
}

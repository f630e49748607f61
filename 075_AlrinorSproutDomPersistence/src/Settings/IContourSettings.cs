namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for contoursettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(ContourSettingsMetadata))]    
    public interface IContourSettings : IMetadataProvider, IEquatable<IContourSettings>
    {
        /// <summary>
        /// Property for MinorInterval.
        /// </summary>
        double MinorInterval { get; set; }
        /// <summary>
        /// Property for MajorFrequency.
        /// </summary>
        int MajorFrequency { get; set; }
        /// <summary>
        /// Property for SmoothingKind.
        /// </summary>
        ContourSmoothingKind SmoothingKind { get; set; }
        /// <summary>
        /// Property for MinNumberOfPoints.
        /// </summary>
        int MinNumberOfPoints { get; set; }
        /// <summary>
        /// Property for MinEdgeLength.
        /// </summary>
        double MinEdgeLength { get; set; }
        /// <summary>
        /// Property for MaxEdgeLength.
        /// </summary>
        double MaxEdgeLength { get; set; }
        /// <summary>
        /// Property for ApplyMinEdgeLength.
        /// </summary>
        bool ApplyMinEdgeLength { get; set; }
        /// <summary>
        /// Property for SmoothingIntensity.
        /// </summary>
        int SmoothingIntensity { get; set; }
    }
}

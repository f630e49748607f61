namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for featurecodingsettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(FeatureCodingSettingsMetadata))]    
    public interface IFeatureCodingSettings : IMetadataProvider, IEquatable<IFeatureCodingSettings>
    {
        /// <summary>
        /// Property for BeginAreaDisplay.
        /// </summary>
        string BeginAreaDisplay { get; set; }
        /// <summary>
        /// Property for BeginCurveDisplay.
        /// </summary>
        string BeginCurveDisplay { get; set; }
        /// <summary>
        /// Property for BeginLineDisplay.
        /// </summary>
        string BeginLineDisplay { get; set; }
        /// <summary>
        /// Property for BeginSplineDisplay.
        /// </summary>
        string BeginSplineDisplay { get; set; }
        /// <summary>
        /// Property for BeginThreePtCurveDisplay.
        /// </summary>
        string BeginThreePtCurveDisplay { get; set; }
        /// <summary>
        /// Property for CenterAreaDisplay.
        /// </summary>
        string CenterAreaDisplay { get; set; }
        /// <summary>
        /// Property for CloseAreaDisplay.
        /// </summary>
        string CloseAreaDisplay { get; set; }
        /// <summary>
        /// Property for ContinueAreaDisplay.
        /// </summary>
        string ContinueAreaDisplay { get; set; }
        /// <summary>
        /// Property for ContinueCurveDisplay.
        /// </summary>
        string ContinueCurveDisplay { get; set; }
        /// <summary>
        /// Property for ContinueLineDisplay.
        /// </summary>
        string ContinueLineDisplay { get; set; }
        /// <summary>
        /// Property for ContinueSplineDisplay.
        /// </summary>
        string ContinueSplineDisplay { get; set; }
        /// <summary>
        /// Property for ContinueThreePtCurveDisplay.
        /// </summary>
        string ContinueThreePtCurveDisplay { get; set; }
        /// <summary>
        /// Property for EndCurveDisplay.
        /// </summary>
        string EndCurveDisplay { get; set; }
        /// <summary>
        /// Property for EndLineDisplay.
        /// </summary>
        string EndLineDisplay { get; set; }
        /// <summary>
        /// Property for EndSplineDisplay.
        /// </summary>
        string EndSplineDisplay { get; set; }
        /// <summary>
        /// Property for EndThreePtCurveDisplay.
        /// </summary>
        string EndThreePtCurveDisplay { get; set; }
        /// <summary>
        /// Property for NoneDisplay.
        /// </summary>
        string NoneDisplay { get; set; }
        /// <summary>
        /// Property for ReopenLastAreaDisplay.
        /// </summary>
        string ReopenLastAreaDisplay { get; set; }
        /// <summary>
        /// Property for ReopenLastLineDisplay.
        /// </summary>
        string ReopenLastLineDisplay { get; set; }
        /// <summary>
        /// Property for CloseLineDisplay.
        /// </summary>
        string CloseLineDisplay { get; set; }
    }
}

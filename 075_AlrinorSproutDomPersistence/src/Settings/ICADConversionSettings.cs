namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Interface for cadconversionsettings.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"),MetadataTypeAttribute(typeof(CADConversionSettingsMetadata))]    
    public interface ICADConversionSettings : IMetadataProvider, IEquatable<ICADConversionSettings>
    {
        /// <summary>
        /// Property for DefaultPointRole.
        /// </summary>
        PointRole DefaultPointRole { get; set; }
        /// <summary>
        /// Property for PointNamingScheme.
        /// </summary>
        CADConversionSettings.ConversionNamingScheme PointNamingScheme { get; set; }
        /// <summary>
        /// Property for LineNamingScheme.
        /// </summary>
        CADConversionSettings.ConversionNamingScheme LineNamingScheme { get; set; }
        /// <summary>
        /// Property for AreaNamingScheme.
        /// </summary>
        CADConversionSettings.ConversionNamingScheme AreaNamingScheme { get; set; }
        /// <summary>
        /// Property for SurfaceNamingScheme.
        /// </summary>
        CADConversionSettings.ConversionNamingScheme SurfaceNamingScheme { get; set; }
        /// <summary>
        /// Property for AlignmentNamingScheme.
        /// </summary>
        CADConversionSettings.ConversionNamingScheme AlignmentNamingScheme { get; set; }
        /// <summary>
        /// Property for RoadNamingScheme.
        /// </summary>
        CADConversionSettings.ConversionNamingScheme RoadNamingScheme { get; set; }
        /// <summary>
        /// Property for PointNameTemplate.
        /// </summary>
        string PointNameTemplate { get; set; }
        /// <summary>
        /// Property for LineNameTemplate.
        /// </summary>
        string LineNameTemplate { get; set; }
        /// <summary>
        /// Property for AreaNameTemplate.
        /// </summary>
        string AreaNameTemplate { get; set; }
        /// <summary>
        /// Property for SurfaceNameTemplate.
        /// </summary>
        string SurfaceNameTemplate { get; set; }
        /// <summary>
        /// Property for AlignmentNameTemplate.
        /// </summary>
        string AlignmentNameTemplate { get; set; }
        /// <summary>
        /// Property for UseAlignmentNameTemplate.
        /// </summary>
        bool UseAlignmentNameTemplate { get; set; }
        /// <summary>
        /// Property for RoadNameTemplate.
        /// </summary>
        string RoadNameTemplate { get; set; }
        /// <summary>
        /// Property for UseRoadNameTemplate.
        /// </summary>
        bool UseRoadNameTemplate { get; set; }
        /// <summary>
        /// Property for StringLineNameTemplate.
        /// </summary>
        string StringLineNameTemplate { get; set; }
        /// <summary>
        /// Property for UseStringLineNameTemplate.
        /// </summary>
        bool UseStringLineNameTemplate { get; set; }
        /// <summary>
        /// Property for UseDefaultHeight.
        /// </summary>
        bool UseDefaultHeight { get; set; }
        /// <summary>
        /// Property for ConvertClosedLinetoArea.
        /// </summary>
        bool ConvertClosedLineToArea { get; set; }
        /// <summary>
        /// Property for UseHeightToExclude.
        /// </summary>
        bool UseHeightToExclude { get; set; }
        /// <summary>
        /// Property for DefaultHeight.
        /// </summary>
        double DefaultHeight { get; set; }
        /// <summary>
        /// Property for HeightToExclude.
        /// </summary>
        double HeightToExclude { get; set; }
        /// <summary>
        /// Property for PointLayer.
        /// </summary>
        string PointLayer { get; set; }
        /// <summary>
        /// Property for LineLayer.
        /// </summary>
        string LineLayer { get; set; }
        /// <summary>
        /// Property for AreaLayer.
        /// </summary>
        string AreaLayer { get; set; }
        /// <summary>
        /// Property for SurfaceLayer.
        /// </summary>
        string SurfaceLayer { get; set; }
        /// <summary>
        /// Property for AlignmentLayer.
        /// </summary>
        string AlignmentLayer { get; set; }
        /// <summary>
        /// Property for StringLineLayer.
        /// </summary>
        string StringLineLayer { get; set; }
        /// <summary>
        /// Property for PointCode.
        /// </summary>
        string PointCode { get; set; }
        /// <summary>
        /// Property for PointCodeInformation.
        /// </summary>
        string PointCodeInformation { get; set; }
        /// <summary>
        /// Property for PointCodeAnnotation1.
        /// </summary>
        string PointCodeAnnotation1 { get; set; }
        /// <summary>
        /// Property for PointCodeAnnotation2.
        /// </summary>
        string PointCodeAnnotation2 { get; set; }
        /// <summary>
        /// Property for PointCodeAnnotation3.
        /// </summary>
        string PointCodeAnnotation3 { get; set; }
        /// <summary>
        /// Property for PointCodeAnnotation4.
        /// </summary>
        string PointCodeAnnotation4 { get; set; }
        /// <summary>
        /// Property for LineCode.
        /// </summary>
        string LineCode { get; set; }
        /// <summary>
        /// Property for AreaCode.
        /// </summary>
        string AreaCode { get; set; }
        /// <summary>
        /// Property for AlignmentCode.
        /// </summary>
        string AlignmentCode { get; set; }
        /// <summary>
        /// Property for PointCodeAttributes.
        /// </summary>
        IDictionary<string, object> PointCodeAttributes { get; set; }
        /// <summary>
        /// Property for LineCodeAttributes.
        /// </summary>
        IDictionary<string, object> LineCodeAttributes { get; set; }
        /// <summary>
        /// Property for AreaCodeAttributes.
        /// </summary>
        IDictionary<string, object> AreaCodeAttributes { get; set; }
        /// <summary>
        /// Property for AlignmentCodeAttributes.
        /// </summary>
        IDictionary<string, object> AlignmentCodeAttributes { get; set; }
    }
}

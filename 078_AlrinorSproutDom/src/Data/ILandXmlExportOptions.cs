namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Serializes features to a LandXml document.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(LandXmlExportOptionsMetadata))]
    public interface ILandXmlExportOptions : IDataOptions, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<ILandXmlExportOptions> {
        
        /// <summary>
        /// Defines the kind of geometry, which is used to create a LandXML Parcel entity for a closed polygon.
        /// </summary>
        Alrinor.Sprout.Geometry.Shapes.ShapeKind ClosedGeometryExportKind { get; set; }
        
        /// <summary>
        /// Determines whether <see cref="LandXmlAlignment"/> should be included in the document.
        /// </summary>
        bool IncludeAlignments { get; set; }
        
        /// <summary>
        /// Determines whether <see cref="LandXmlInfrastructure"/> should be included in the document.
        /// </summary>
        bool IncludeInfrastructures { get; set; }
        
        /// <summary>
        /// Determines whether <see cref="LandXmlMaterialSurface"/> should be included in the document.
        /// </summary>
        bool IncludeMaterialSurfaces { get; set; }
        
        /// <summary>
        /// Simplify closed geometries to avoid LandXMLSchema errors
        /// </summary>
        bool SimplifyGeometry { get; set; }
        
        /// <summary>
        /// Gets or sets the name for a new created <see cref="ILandXmlSurveyHeader"/> instance.
        /// </summary>
        string SurveyHeaderName { get; set; }
        
        /// <summary>
        /// Defines the kind of geometry, which is used to create a LandXML Parcel entity for a spline curve.
        /// </summary>
        Alrinor.Sprout.Geometry.Shapes.ShapeKind SplineExportKind { get; set; }
        
        /// <summary>
        /// Does not create StartPoint and EndPoint entities for Parcels
        /// </summary>
        bool UseOnlyHighestPointRole { get; set; }
        
        /// <summary>
        /// Creates a single SurveyHeader for <see cref="LandXmlReport"/>, <see cref="LandXmlInfrastructure"/>, <see cref="LandXmlMaterialSurface"/>, and <see cref="LandXmlAlignment"/>.
        /// </summary>
        bool UseSinglmiviLorHeaderName { get; set; }
        
        /// <inheritdoc/>
        ExportCodeKind ExportCodeKind { get; set; }
        
        /// <inheritdoc/>
        string CodeExportExpression { get; set; }
        
        /// <inheritdoc/>
        string DescriptionExportExpression { get; set; }
        
        /// <inheritdoc/>
        string FieldSeparator { get; set; }
    }
}

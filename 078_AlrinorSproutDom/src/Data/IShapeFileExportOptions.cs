namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Writes a single layer of the GIS format "ESRI Shape"
    /// </summary>
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(ShapeFileExportOptionsMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IShapeFileExportOptions : IDataOptions, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IShapeFileExportOptions> {
        
        /// <summary>
        /// Defines the kind of 3D data to be written.
        /// </summary>
        Alrinor.Sprout.Geometry.Contracts.DimensionKind DimensionKind { get; set; }
        
        /// <summary>
        /// Exports the lines/areas from the specified layer.
        /// </summary>
        bool IncludeLinesAreas { get; set; }

        /// <summary>
        /// Exports the codes to the shape files.
        /// </summary>
        bool IncludeLinesAreasCode { get; set; }

        /// <summary>
        /// Exports the descriptions to the shape files.
        /// </summary>
        bool IncludeLinesAreasCodeDescription { get; set; }

        /// <summary>
        /// Exports the group fcodes to the shape files.
        /// </summary>
        bool IncludeLinesAreasCodeGroup { get; set; }

        /// <summary>
        /// Exports the attributes of fcodes to the shape files.
        /// </summary>
        bool IncludeLinesAreasCodeAttributes { get; set; }

        /// <summary>
        /// Exports the lengths/perimeters to the shape files.
        /// </summary>
        bool IncludeLinesAreasLength { get; set; }

        /// <summary>
        /// Exports the count of points to the shape files.
        /// </summary>
        bool IncludeLinesAreasPointCount { get; set; }

        /// <summary>
        /// Exports the 'time of acquisition' to the shape files.
        /// </summary>
        bool IncludeLinesAreasDateTime { get; set; }

        /// <summary>
        /// Exports the points from the specified layer.
        /// </summary>
        bool IncludePoints { get; set; }

        /// <summary>
        /// Exports the codes to the shape files.
        /// </summary>
        bool IncludePointsCode { get; set; }

        /// <summary>
        /// Exports the descriptions to the shape files.
        /// </summary>
        bool IncludePointsCodeDescription { get; set; }

        /// <summary>
        /// Exports the group fcodes to the shape files.
        /// </summary>
        bool IncludePointsCodeGroup { get; set; }

        /// <summary>
        /// Exports the information of fcodes to the shape files.
        /// </summary>
        bool IncludePointsCodeInformation { get; set; }

        /// <summary>
        /// Exports the attributes of fcodes to the shape files.
        /// </summary>
        bool IncludePointsCodeAttributes { get; set; }

        /// <summary>
        /// Exports the annotations as additional attributes.
        /// </summary>
        bool IncludePointsAnnotations { get; set; }

        /// <summary>
        /// Exports the coordinate quality values as additional attributes.
        /// </summary>
        bool IncludePointsCoordinateQuality { get; set; }

        /// <summary>
        /// Exports the standard deviation values as additional attributes.
        /// </summary>
        bool IncludePointsStandardDeviation { get; set; }

        /// <summary>
        /// Exports the 'time of acquisition' to the shape files.
        /// </summary>
        bool IncludePointsDateTime { get; set; }
    }
}

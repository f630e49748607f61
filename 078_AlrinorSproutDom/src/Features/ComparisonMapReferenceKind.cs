namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Kind of a comparison reference.
    /// </summary>
    public enum ComparisonMapReferenceKind {
        
        /// <summary>
        /// Undefined referencing.
        /// </summary>
        Unknown = 0,
        
        /// <summary>
        /// A surface feature.
        /// </summary>
        Surface = 1,
        
        /// <summary>
        /// A single scan.
        /// </summary>
        Scan = 2,
        
        /// <summary>
        /// A group of scans (ScanGroup).
        /// </summary>
        ScanGroup = 3,
        
        /// <summary>
        /// A point feature.
        /// </summary>
        TechnicalPoint = 4,
        
        /// <summary>
        /// An imaginary plane.
        /// </summary>
        Plane = 5,
        
        /// <summary>
        /// An IFC model.
        /// </summary>
        IfcModel = 6,
        
        /// <summary>
        /// An IFC object.
        /// </summary>
        IfcObject = 7,
        
        /// <summary>
        /// An area feature.
        /// </summary>
        Area = 8,
        
        /// <summary>
        /// A line or polygon feature.
        /// </summary>
        Line = 9,

        // Name that 067 (Alrinor.Sprout.Dom.Extended) uses: a comparison against the map's own point cloud.
        PointCloud = 10,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        None = 11,

        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        Point = 12,
        Mesh = 13,
        // Name that 043 (Alrinor.Sprout.Windows.Components.ProjectNavigator) uses: a reference to an as-built survey comparison map.
        AsBuiltSurvey = 14,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Shape = 15,
        LaserLine = 16,
        Group = 17,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        TransformationGroup = 18
    }
}

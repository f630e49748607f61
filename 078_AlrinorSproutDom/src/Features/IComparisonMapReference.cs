namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Represents a referencing logic for a comparison map calculation.
    /// </summary>
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(ComparisonMapReferenceMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IComparisonMapReference : Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IComparisonMapReference> {
        
        /// <summary>
        /// Gets or sets the type of reference.
        /// </summary>
        ComparisonMapReferenceKind ReferenceKind { get; set; }
        
        /// <summary>
        /// Key for referencing entity (as an uid of referenced feature, Ifc classification of IfcObject etc)
        /// </summary>
        string EntityKey { get; set; }
        
        /// <summary>
        /// Shape for calculation
        /// </summary>
        Alrinor.Sprout.Geometry.Contracts.IShape Shape { get; set; }
        
        /// <summary>
        /// Refer plane if reference is a plane
        /// </summary>
        System.Nullable<Alrinor.Sprout.Geometry.Plane3> Plane { get; set; }
        
        /// <summary>
        /// Additional properties e.g. IFC class or entity type etc.
        /// </summary>
        System.Collections.Generic.IDictionary<string, object> Properties { get; set; }
    }
}

namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Defines the linear unit of imported features.
    /// </summary>
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(UnitOptionsMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IUnitOptions : IDataOptions, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IUnitOptions> {
        
        /// <summary>
        /// Gets or sets the linear unit kind to import features from.
        /// </summary>
        Alrinor.Sprout.Math.Units.LinearUnit LinearUnit { get; set; }
    }
}

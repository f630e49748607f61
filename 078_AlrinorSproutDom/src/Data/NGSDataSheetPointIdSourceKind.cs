namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Options for identifying points in NGS data sheets as permanent CORS identifier, or just use the designation.
    /// </summary>
    public enum NGSDataSheetPointIdSourceKind {
        
        Undefined = 0,
        
        Designation = 1,
        
        /// <summary>
        /// The sheet itself holds neither this nor the permanent identifier, so both are assigned
        /// interactively or from exchange formats.
        /// </summary>
        CORSIdentifier = 2,
        
        PermanentIdentifier = 3,
        
        /// <summary>
        /// The alternate (historical) identifier line of the sheet.
        /// </summary>
        Historical = 4,
    }
}

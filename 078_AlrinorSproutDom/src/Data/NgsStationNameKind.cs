namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Kind how BlueBOOK entries gets their entry names.
    /// </summary>
    public enum NgsStationNameKind {
        
        /// <summary>
        /// Zero is the default, so an unset station naming reads as Undefined.
        /// </summary>
        Undefined = 0,
        
        PointId = 1,
        
        Numbered = 2,
    }
}

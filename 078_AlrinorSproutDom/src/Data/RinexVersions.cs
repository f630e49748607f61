namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Kind of RINEX version.
    /// </summary>
    public enum RinexVersions {
        
        /// <summary>
        /// Unknown version.
        /// </summary>
        Unknown = 0,
        
        /// <summary>
        /// 200-Version
        /// </summary>
        Version200 = 1,
        
        /// <summary>
        /// 201-Version
        /// </summary>
        Version201 = 2,
        
        /// <summary>
        /// 210-Version
        /// </summary>
        Version210 = 3,
        
        /// <summary>
        /// 211-Version
        /// </summary>
        Version211 = 4,
        
        /// <summary>
        /// 212-Version
        /// </summary>
        Version212 = 5,
        
        /// <summary>
        /// 300-Version
        /// </summary>
        Version300 = 6,
        
        /// <summary>
        /// 301-Version
        /// </summary>
        Version301 = 7,
        
        /// <summary>
        /// 302-Version
        /// </summary>
        Version302 = 8,
        
        /// <summary>
        /// 303-Version
        /// </summary>
        Version303 = 9,
        
        /// <summary>
        /// 304-Version
        /// </summary>
        Version304 = 10,

        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        V211_APE = 11,
        V211_APN = 12,
        V211_MET = 13,
        V211_MRN = 14,
        V212_gMAP = 15,
        V212_TAR = 16,
        V212_TRA = 17,
        V220_Navigation = 18,
    }
}

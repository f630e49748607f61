namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Represents the possible versions of a DWG file. 
    /// </summary>
    public enum DwgVersion
    {
        /// <summary>
        /// Not a known version.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// DWG version AC12.
        /// </summary>
        AC12 = 1,
        
        /// <summary>
        /// DWG version AC14.
        /// </summary>
        AC14 = 2,

        /// <summary>
        /// DWG version AC150.
        /// </summary>
        AC150 = 3,

        /// <summary>
        /// DWG version AC210.
        /// </summary>
        AC210 = 4,

        /// <summary>
        /// DWG version AC1002.
        /// </summary>
        AC1002 = 5,

        /// <summary>
        /// DWG version AC1003.
        /// </summary>
        AC1003 = 6,

        /// <summary>
        /// DWG version AC1004.
        /// </summary>
        AC1004 = 7,

        /// <summary>
        /// DWG version AC1006.
        /// </summary>
        AC1006 = 8,

        /// <summary>
        /// DWG version AC1009.
        /// </summary>
        AC1009 = 9,

        /// <summary>
        /// DWG version AC1012.
        /// </summary>
        AC1012 = 10,

        /// <summary>
        /// DWG version AC1014.
        /// </summary>
        AC1014 = 11,

        /// <summary>
        /// DWG version AC1015.
        /// </summary>
        AC1015 = 12,

        /// <summary>
        /// DWG version AC1018.
        /// </summary>
        AC1018 = 13,

        /// <summary>
        /// DWG version AC1021.
        /// </summary>
        AC1021 = 14,

        /// <summary>
        /// DWG version AC1024.
        /// </summary>
        AC1024 = 15,

        /// <summary>
        /// DWG version AC1027.
        /// </summary>
        AC1027 = 16,

        /// <summary>
        /// DWG version AC1032.
        /// </summary>
        AC1032 = 17
    }
}

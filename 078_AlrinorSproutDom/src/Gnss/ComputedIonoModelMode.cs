namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Automatic (1) is the default; Phase and Code override it and force which measurements the
    /// coefficients are taken from.
    /// </summary>
    public enum ComputedIonoModelMode
    {
        /// <summary>
        /// The unknown
        /// </summary>
        Unknown = 0,
        /// <summary>Automatic (default) usage of iono coefficients computed from phase.</summary>
        Automatic = 1,
        /// <summary>Force use of iono coefficients computed from phase measurements</summary>
        Phase = 2,
        /// <summary>Force use of iono coefficients computed from code measurements</summary>
        Code = 3,
    } // ComputedIonoModelMode
} // Alrinor.Sprout.Dom.Gnss

namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// Describes the kind of a surface.
    /// </summary>
    public enum SurfaceKind
    {
        /// <summary>
        /// The unknown kind
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The MRD kind
        /// </summary>
        InfrastructureMaterialLayer = 1,


        /// <summary>
        /// The MVS kind
        /// </summary>
        MVS = 2,
        // Names that 067 (Alrinor.Sprout.Dom.Extended) uses.
        LandXmlTin

    } // SurfaceKind
} // Alrinor.Sprout.Dom.Features

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    /// <summary>
    /// Denotes the dimensions to fit when zooming.
    /// </summary>
    public enum FittingMode
    {
        /// <summary>
        /// All dimensions
        /// </summary>
        FitAlways,
        /// <summary>
        /// Denotes a X,Y fit.
        /// </summary>
        FitXY,
        /// <summary>
        /// Denotes a X,Z fit.
        /// </summary>
        FitXZ,
        /// <summary>
        /// Denotes an Y,Z fit.
        /// </summary>
        FitYZ
    }
}

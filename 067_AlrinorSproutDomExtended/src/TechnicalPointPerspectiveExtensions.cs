namespace Alrinor.Sprout.Dom.Extended
{
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// Extensions for <see cref="ITechnicalPoint" /> that use a perspective.
    /// </summary>
    public static class TechnicalPointPerspectiveExtensions
    {
        /// <summary>
        /// Gets the orthometric height of the point, through the perspective's transformation set when the point holds none.
        /// </summary>
        /// <seealso cref="ExtendedTechnicalPoint.GetOrthometricHeight(ITechnicalPoint, IPerspective)" />
        public static double GetOrthometricHeight(this ITechnicalPoint technicalPoint, IPerspective perspective)
        {
            return ExtendedTechnicalPoint.GetOrthometricHeight(technicalPoint, perspective);
        }
    }
}

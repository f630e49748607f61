namespace Alrinor.Sprout.Dom
{
    using Alrinor.Sprout.Dom.Properties;

    /// <summary>
    /// Exception texts of the GNSS domain objects.
    /// </summary>
    internal static class ExceptionTexts
    {
        public static string GNSSMeasurementHierarchy => Resources.ExceptionTexts_GNSSMeasurementHierarchy;
    }
}

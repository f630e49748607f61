/*
 * Holds nine single-letter strings, one for each ribbon area named by its constant. All nine
 * letters are distinct, so any lookup keyed on these values stays unambiguous.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public static class RibbonAccessKeys
    {
        public const string AdjustmentsAccessKey = "A";
        public const string ExternalServicesAccessKey = "S";
        public const string FeaturesAccessKey = "F";
        public const string HomeAccessKey = "H";
        public const string ImagingAccessKey = "I";
        public const string InfrastructureAccessKey = "R";
        public const string ProcessingAccessKey = "P";
        public const string PointCloudsAccessKey = "C";
        public const string SurfacesAccessKey = "U";
    }
}

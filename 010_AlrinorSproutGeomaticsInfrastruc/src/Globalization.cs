using Alrinor.Sprout.Geomatics.Infrastructure.Properties;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    /// <summary>
    /// Keys and texts of the exceptions that the infrastructure data mediator throws.
    /// </summary>
    internal static class Globalization
    {
        internal const string HorizontalInfrastructureDataContainerDataOutOfRange = "HorizontalInfrastructureDataContainerDataOutOfRange";
        internal const string VerticalInfrastructureDataContainerDataOutOfRange = "VerticalInfrastructureDataContainerDataOutOfRange";
        internal const string StationEquationDataContainerDataOutOfRange = "StationEquationDataContainerDataOutOfRange";

        /// <summary>
        /// The text stored under the key in the part's resources; the key itself where none is stored.
        /// </summary>
        internal static string GetExceptionDescription(string key)
        {
            return Resources.ResourceManager.GetString(key, Resources.Culture) ?? key;
        }
    }
}

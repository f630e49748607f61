// The command names this part registers its project commands under, and the id and caption of its manager tool window.
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Infrastructure
{
    /// <summary>
    /// Aliased names keep the exact ApplicationCommandKeys strings; note that RoadInfrastructure
    /// takes the EditInfrastructure key, not one of its own name.
    /// </summary>
    internal static class InfrastructureJsonCommandNames
    {
        public const string AddPointsOfInterestFromAlignmentToLibrary = ApplicationCommandKeys.AddPointsOfInterestFromAlignmentToLibrary;
        public const string AddToMaterialLayer = "AddToMaterialLayer";
        public const string CreateRoadElementSurface = "CreateRoadElementSurface";
        public const string ExcludeFromMaterialLayer = "ExcludeFromMaterialLayer";
        /// <summary>
        /// Registered as InfrastructureInformation, not as the constant's own name.
        /// </summary>
        public const string Information = "InfrastructureInformation";
        public const string LinkCrossSectionPointsConnections = ApplicationCommandKeys.LinkCrossSectionPointsConnections;
        /// <summary>
        /// Same string as ManagerWindowId, but a separate constant: changing one leaves the other
        /// as it is.
        /// </summary>
        public const string Manager = "InfrastructureManager";
        public const string ReverseAlignmentDirection = ApplicationCommandKeys.ReverseAlignmentDirection;
        public const string RoadInfrastructure = ApplicationCommandKeys.EditInfrastructure;
        public const string SetAsCenterline = ApplicationCommandKeys.SetAsCenterline;
        public const string UnlinkCrossSectionPointsConnections = ApplicationCommandKeys.UnlinkCrossSectionPointsConnections;
    }

    internal static class InfrastructureWindowNames
    {
        public const string ManagerWindowId = "InfrastructureManager";

        /// <summary>
        /// Read from the resources at each access rather than fixed as a const, so it follows the
        /// resource culture in effect when read.
        /// </summary>
        public static string ManagerWindowCaption => Properties.Resources.Infrastructure_Manager_Title;
    }
}

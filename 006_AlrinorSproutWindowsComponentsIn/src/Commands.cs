// The command keys this part registers and unregisters: the shared keys of 031's ApplicationCommandKeys, plus the two this part names alone.
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Infrastructure
{
    /// <summary>
    /// Each alias is a const copy of its ApplicationCommandKeys value, so comparing against either
    /// name gives the same result.
    /// </summary>
    internal static class Commands
    {
        /// <summary>
        /// A literal key: renaming this string changes what is registered, and nothing else in this
        /// class follows it.
        /// </summary>
        public const string CenterTo = "CenterTo";
        /// <summary>
        /// Const values are copied into this assembly at build time; if ApplicationCommandKeys
        /// changes, this assembly must be rebuilt to pick up the new key.
        /// </summary>
        public const string CopyCrossSectionTemplate = ApplicationCommandKeys.CopyCrossSectionTemplate;
        public const string Delete = ApplicationCommandKeys.Delete;
        /// <summary>
        /// Distinct from Delete: a separate key with its own registration.
        /// </summary>
        public const string DeleteInfrastructure = "DeleteInfrastructure";
        public const string EditInfrastructureAddAbove = ApplicationCommandKeys.EditInfrastructureAddAbove;
        public const string EditInfrastructureAddBelow = ApplicationCommandKeys.EditInfrastructureAddBelow;
        public const string EditInfrastructureMirror = ApplicationCommandKeys.EditInfrastructureMirror;
        public const string ExtractCrossSectionTemplate = ApplicationCommandKeys.ExtractCrossSectionTemplate;
        public const string LinkCrossSectionPointsConnections = ApplicationCommandKeys.LinkCrossSectionPointsConnections;
        public const string Redo = ApplicationCommandKeys.Redo;
        public const string Reload = ApplicationCommandKeys.Reload;
        public const string Undo = ApplicationCommandKeys.Undo;
        public const string UnlinkCrossSectionPointsConnections = ApplicationCommandKeys.UnlinkCrossSectionPointsConnections;
        public const string UpdateCrossSectionTemplate = ApplicationCommandKeys.UpdateCrossSectionTemplate;
        public const string ZoomTo = ApplicationCommandKeys.ZoomTo;
    }
}

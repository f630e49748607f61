/*
 * Holds six string keys under which shared objects and event arguments are stored in and fetched
 * from a keyed expando bag. Each value equals its constant's name, so a writer and a reader meet
 * only if both use the same constant; a mistyped literal would simply find nothing.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public static class ExpandoKeys
    {
        public const string CurrentModelChangedEventArgs = "CurrentModelChangedEventArgs";

        public const string CurrentTreeBuilderRefreshEventArgs = "CurrentTreeBuilderRefreshEventArgs";

        /// <summary>
        /// The four DomainItemViewModelContextExpando keys share one prefix but differ in their
        /// suffix, so each names its own slot and they never overwrite one another.
        /// </summary>
        public const string DomainItemViewModelContextExpandoGNSSIntervalDataProvider = "DomainItemViewModelContextExpandoGNSSIntervalDataProvider";

        public const string DomainItemViewModelContextExpandoIfcObjectViewModelCache = "DomainItemViewModelContextExpandoIfcObjectViewModelCache";

        public const string DomainItemViewModelContextExpandoTechnicalPointViewModelCache = "DomainItemViewModelContextExpandoTechnicalPointViewModelCache";

        public const string InfrastructureDataMediator = "InfrastructureDataMediator";
    }
}

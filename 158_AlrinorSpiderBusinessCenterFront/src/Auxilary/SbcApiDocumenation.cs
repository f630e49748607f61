/*
 * Holds ten string constants, one display name for each API area, such as regions, users and rover
 * error logs.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    /// <summary>
    /// Because each value is const, it is copied into calling code at compile time, so a changed
    /// value reaches callers only after they are rebuilt.
    /// </summary>
    public static class SbcApiDocumenation
    {
        public const string DocumentationGroupRegions = "Regions";
        public const string DocumentationGroupArticles = "Articles";
        public const string DocumentationGroupSites = "Sites";
        public const string DocumentationGroupUsers = "Users";
        public const string DocumentationGroupSubscriptions = "Subscriptions";
        public const string DocumentationGroupGeneral = "General";
        public const string DocumentationGroupDealers = "Dealers";
        public const string DocumentationGroupSalesOrganisations = "Sales Organisations";
        public const string DocumentationGroupRoverConnections = "Rover Connections";
        public const string DocumentationGroupRoverErrorLogs = "Rover Error Logs";
    }
	
}

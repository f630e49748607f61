/*
 * Lists a service package for display: the base settings plus its id, its member products with
 * type, status and colour code, its regions and its quota. It also holds a set of string code
 * constants that callers can refer to by name.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    using System.Collections.Generic;

    /// <summary>
    /// One product entry in a package index, with host name and metadata kept as plain strings.
    /// </summary>
    public sealed class ServicePackageIndexMember
    {
        public int Id { get; set; }
        public string ProductName { get; set; }
        public string ProductHostName { get; set; }
        public string ProductMetadata { get; set; }
        public ProductType ProductType { get; set; }
        public ProductStatus Status { get; set; }
        public string ColorCode { get; set; }
    }

    public sealed class ServicePackageIndexDto : ServicePackageDtoBase
    {
        /// <summary>
        /// Each constant is a fixed string, so any code that compares or looks up these codes by
        /// their text depends on the exact value; change values with care.
        /// </summary>
        public const string CannotDeleteServicePackage = "CannotDeleteServicePackage";
        public const string CannotChangeRestrictionType = "CannotChangeRestrictionType";
        public const string CannotChangeNumberOfRegionsPerSubscription = "CannotChangeNumberOfRegionsPerSubscription";
        public const string CannotChangeIsEnterprise = "CannotChangeIsEnterprise";
        public const string CannotChangeMaxConsumers = "CannotChangeMaxConsumers";
        public const string MaxConsumersNegative = "MaxConsumersNegative";
        public const string MaxSimultaneousConsumerConnectionsNotInRange = "MaxSimultaneousConsumerConnectionsNotInRange";
        public const string CannotChangeMaxSimultaneousConsumerConnections = "CannotChangeMaxSimultaneousConsumerConnections";
        public const string CannotChangeRegionList = "CannotChangeRegionList";
        public const string RegionsCountTooBig = "RegionsCountTooBig";
        public const string CantSelectBothOverrunAndAggregate = "CanSelectBothOverrunAndAggregate";
        public const string ArticleMustHaveSomeSalesOrgAssigned = "ArticleMustHaveSomeSalesOrgAssigned";
        public const string NoQuotaCode = "NoQuotaCode";
        public const string NoRTKProduct = "NoRTKProduct";
        public const string NoXposProduct = "NoXposProduct";
        public const string ConsumtionLimitCanNotBeZero = "ConsumtionLimitCanNotBeZero";
        public const string CannotChangeQuota = "CannotChangeQuota";

        public int Id { get; set; }
        /// <summary>
        /// Members and regions are lists, so entries can be added after construction.
        /// </summary>
        public IList<ServicePackageIndexMember> Members { get; set; }
        public IList<Region> Regions { get; set; }
        public Quota Quota { get; set; }
    }
}

/*
 * A service package DTO extended with a quota code and a flag for whether the package is
 * subscribed.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class PackageViewModel : ServicePackageIndexDto
    {
        public QuotaCode QuotaCode { get; set; }

        public bool Subscribed { get; set; }
    }
}

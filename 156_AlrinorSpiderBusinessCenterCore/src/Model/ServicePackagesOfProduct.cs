using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	/// <summary>
	/// Details of service packages of a service package.
	/// </summary>
	public sealed class ServicePackagesOfProduct
    {
        /// <summary>
        /// Gets or sets the service packages that the product is part of.
        /// </summary>
        public IList<ServicePackageIndexDto> ServicePackages { get; set; }
        /// <summary>
        /// Gets or sets the total number of service packages that the product is part of.
        /// </summary>
        public int TotalCount { get; set; }
    }

}

/*
 * Defines Products, a Product subclass whose extra display fields are marked for data-contract
 * serialization. ToViewModel copies a Product into it, derives the display fields from existing
 * values and normalises a few nullable or flag-like values.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Its int ProductType hides the inherited ProductType, so code typed as Products reads and
    /// writes this integer, while the inherited property keeps its own value.
    /// </summary>
    public sealed class Products : Product
    {
        [DataMember]
        public int SNo { get; set; }

        [DataMember]
        public string NetworkName { get; set; }

        [DataMember]
        public string NetworkServer { get; set; }

        [DataMember]
        public string AuthenticationType { get; set; }

        [DataMember]
        public string RTKFormat { get; set; }

        [DataMember]
        public string ProductTypeName { get; set; }
  
        [DataMember]
        public int ProductType { get; set; }
    }
          
    public static class ProductsViewModelExtensions
    {
        /// <summary>
        /// NetworkServer and HostName both come from HostName, and RTKFormat and Format both come
        /// from Format. A null MaxDistProvidingCorrections becomes 0. AutoSelectCell goes through
        /// Convert.ToBoolean, and DistanceForChanging is copied only when that result is true;
        /// otherwise it is set to 0. SNo and ProductTypeName are not set and keep their defaults.
        /// </summary>
        public static Products ToViewModel(this Product productsViewModel)
        {
            // The source's ProductType is cast to int, so a member whose value is 2 is stored as 2
            // in the integer ProductType declared on Products.
            return new Products
            {
                Id = productsViewModel.Id,
                ProductName = productsViewModel.ProductName,
                ProductType = (int)productsViewModel.ProductType,
                NetworkName = productsViewModel.NetName,
                NetworkServer = productsViewModel.HostName,
                RTKProxy = productsViewModel.RTKProxy,
                RTProductType = productsViewModel.RTProductType,
                RTKFormat = productsViewModel.Format,
                SiteName = productsViewModel.SiteName,
                DataChannel = productsViewModel.DataChannel,
                AuthenticationType = productsViewModel.Authentication,
                Format = productsViewModel.Format,
                GNSS = productsViewModel.GNSS,
                TCPPort = productsViewModel.TCPPort,
                MountPoint = productsViewModel.MountPoint,
                Description = productsViewModel.Description,
                Status = productsViewModel.Status,
                HostName = productsViewModel.HostName,
                MaxDistProvidingCorrections = productsViewModel.MaxDistProvidingCorrections ?? 0,
                MaxDistProvidingCorrectionsEnabled = productsViewModel.MaxDistProvidingCorrectionsEnabled,
                CoordinateSystem = productsViewModel.CoordinateSystem,
                SendNullAntenna = productsViewModel.SendNullAntenna,
                FallbackDistance = productsViewModel.FallbackDistance,
                FallbackOnDistance = productsViewModel.FallbackOnDistance,
                FallbackOnNetworkOff = productsViewModel.FallbackOnNetworkOff,
                CodeSmoothing = productsViewModel.CodeSmoothing,
                AutoSelectCell = Convert.ToBoolean(productsViewModel.AutoSelectCell),
                DistanceForChanging = Convert.ToBoolean(productsViewModel.AutoSelectCell) ? productsViewModel.DistanceForChanging : 0,
                ColorCode = productsViewModel.ColorCode,
                ServicePackagesIds = productsViewModel.ServicePackagesIds
            };
        }
    }
}

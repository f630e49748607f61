/*
 * Join row linking a product and a service package by their ids, with navigation to both.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System.ComponentModel.DataAnnotations;

    public class ProductsXServicePackages
    {
        public int ProductId { get; set; }

        public Product Product { get; set; }

        public int ServicePackageId { get; set; }

        public ServicePackages ServicePackage { get; set; }
    }
}

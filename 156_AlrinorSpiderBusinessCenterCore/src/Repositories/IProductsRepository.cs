/*
 * Declares product storage: paged listing through QueryDetails into MultipleResult<Product>,
 * lookup by id, Guid or name and hostname, add, modify and delete, and moving products from an old
 * hostname to a new one.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    public interface IProductsRepository
    {
        MultipleResult<Product> GetProducts(string language, QueryDetails queryDetails);

        /// <summary>
        /// onlyThisType is a nullable ProductType, so callers may pass null.
        /// </summary>
        Product GetProductById(string language, int productId, ProductType? onlyThisType);

        int AddProduct(Product product, string language);

        bool DoesExists(int productId);

        void ModifyProduct(Product product, string language);

        void DeleteProduct(int productId, string language, int deletedByUserId);

        ProductMigrateCandidateResult GetMigrationProducts(QueryDetails queryDetails, string hostnameOld, string hostnameNew);

        void MigrateProducts(string hostnameOld, string hostnameNew, int actionByUserId);

        string GetOrderNumber(int userId, int servicePackageId);

        void SetSpiderProducts(string serverCode, IList<SpiderProduct> spiderProducts);

        Product GetProductByUniqueId(Guid uniqueId, string language);

        string[] GetNetworkServerHostNames();

        ProductType[] GetProductTypesFromProducts(int[] productIds);

        /// <summary>
        /// Returns int?, so callers must handle null as well as an id.
        /// </summary>
        int? GetProductIdByNameAndHostname(string productName, string networkServer);

        /// <summary>
        /// isEnterpriseConsumer defaults to false when omitted.
        /// </summary>
        MultipleResult<Product> GetProductsByCredentialId(QueryDetails queryDetails, int credentialId, bool isEnterpriseConsumer=false);
    }
}

/*
 * Declares audit calls for products: LogInfo records an action together with the product's name,
 * type, description, status and acting user.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface IProductsAuditLog
    {
        void LogInfo(LogAction action, int productId, string productName, ProductType productType, string description,
            ProductStatus status, int createdByUserId);
        /// <summary>
        /// Takes the same product details as LogInfo plus newHostname, but no LogAction.
        /// </summary>
        void LogMigrate(int productId, string productName, ProductType productType, string description,
            ProductStatus status, string newHostname, int createdByUserId);
    }
}

using System;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with enterprise consumers.
    /// </summary>
    public interface IEnterpriseConsumerRepository
    {
        /// <summary>
        /// Gets the enterprise consumers for one owner and one service package. The language
        /// parameter is passed for localized text in the result.
        /// </summary>
        EnterpriseConsumersResult GetEnterpriseConsumerByOwnerIdAndPackageId(string language, int ownerId, int packageId);

        /// <summary>
        /// Adds enterprise consumer
        /// </summary>
        /// <param name="model">Enterprise consumer model</param>
        /// <param name="createdByUserId"></param>
        /// <returns>Id of new enterprise consumer</returns>
        int AddEnterpriseConsumer(EnterpriseConsumerAddDto model, int createdByUserId);

        /// <summary>Adds enterprise consumer with credentials</summary>
        /// <param name="enterpriseConsumer">Enterprise consumer</param>
        /// <param name="createdByUserId">Id of the user, that requested operation</param>
        /// <param name="language">Language for add enterprise log message</param>
        /// <returns>Id of new enterprise consumer with credential</returns>
        int AddEnterpriseConsumerWithCredentials(EnterpriseConsumer enterpriseConsumer, int createdByUserId, string language);

        /// <summary>
        /// Updates enterprise consumer
        /// </summary>
        /// <param name="enterpriseConsumer">Enterprise consumer</param>
        /// <param name="updateByUserId">ID of the user that updated enterprise user group</param>
        /// <returns><c>True</c> if enterprise consumer was updated, <c>false</c> otherwise</returns>
        bool UpdateEnterpriseConsumer(EnterpriseConsumer enterpriseConsumer, int updateByUserId);

        /// <summary>
        /// Deletes enterprise consumer
        /// </summary>
        /// <param name="id">Enterprise consumer id</param>
        /// <param name="deleteByUserId">ID of the user that deleted enterprise user group</param>
        /// <returns><c>True</c> if enterprise consumer was deleted, <c>false</c> otherwise</returns>
        bool DeleteEnterpriseConsumer(int id, int deleteByUserId);

        /// <summary>
        /// Gets enterprise consumer id associated with specified credential id
        /// </summary>
        /// <param name="credentialId">Credential id</param>
        /// <returns>Enterprise consumer with the given credential id or if not exists null</returns>
        EnterpriseConsumer GetEnterpriseConsumerWithCredentialId(int credentialId);

        /// <summary>
        /// Returns array of user identities, maintained as user group member for enterprise consumer, who is owner of the given result product id subscription.
        /// </summary>
        /// <param name="ownerId">Owner user id</param>
        /// <param name="productId">Product id</param>
        string[] GetConsumersByOwnerAndProductUnionRoverUserGroupMembers(int ownerId, Guid productId);
    }
}

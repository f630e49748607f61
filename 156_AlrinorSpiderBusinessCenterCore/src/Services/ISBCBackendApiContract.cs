/*
 * Declares the WCF service contract a client proxy uses to manage users, orders, subscriptions and
 * quotas on a remote backend. Login hands back a session token through its out parameter, and
 * every other operation takes that token as its first argument, so a caller logs in first and
 * passes the token along. Every operation returns a string, and any records come back through out
 * parameters, which WCF carries in the response message. Single records travel as
 * ArrayOfApiParameter, lists of records as ArrayOfArrayOfApiParameter, and the GetProperties calls
 * describe fields as ArrayOfApiParameterMetadata.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// The Namespace sets the XML namespace of every message in this contract, so it must match the
    /// service's namespace or requests will not be recognised.
    /// </summary>
    [System.ServiceModel.ServiceContract(Namespace = "http://www.vendor.example/api/SBCBackend")]
    public interface ISBCBackendApiContract
    {
        /// <summary>
        /// Each Name fixes the operation name sent on the wire, so renaming a C# method does not
        /// change the request it produces, but editing a Name does.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "ConnectionRoundtripTest")]
        string ConnectionRoundtripTest(string sessionToken);

        /// <summary>
        /// This is the only operation that takes no session token; the credentials go out in the
        /// request and the token comes back through the out parameter.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "Login")]
        string Login(string userName, string password, out string sessionToken);

        [System.ServiceModel.OperationContract(Name = "Logout")]
        string Logout(string sessionToken);

        /// <summary>
        /// The new user is sent as a single ArrayOfApiParameter, the same type UserModify takes for
        /// changes.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "UserCreate")]
        string UserCreate(string sessionToken, ArrayOfApiParameter userParameters);

        /// <summary>
        /// Returns field metadata rather than records, and the Order and Subscription variants
        /// follow the same pattern.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "UserGetProperties")]
        string UserGetProperties(string sessionToken, out ArrayOfApiParameterMetadata apiParameters);

        /// <summary>
        /// searchOption is a plain string, so the contract itself puts no limit on its values, and
        /// the result is a list because a search can match several users.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "UserGetByName")]
        string UserGetByName(string sessionToken, string userName, string searchOption, out ArrayOfArrayOfApiParameter users);

        /// <summary>
        /// This is the batch form of UserGetByName: it takes many names in one call and returns all
        /// matches in one list.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "UserGetByNames")]
        string UserGetByNames(string sessionToken, ArrayOfString userNames, string searchOption, out ArrayOfArrayOfApiParameter users);

        [System.ServiceModel.OperationContract(Name = "UserGetByProperty")]
        string UserGetByProperty(string sessionToken, ArrayOfApiParameter userProperty, string searchOption, out ArrayOfArrayOfApiParameter users);

        [System.ServiceModel.OperationContract(Name = "UserDelete")]
        string UserDelete(string sessionToken, string userName);

        [System.ServiceModel.OperationContract(Name = "UserModify")]
        string UserModify(string sessionToken, ArrayOfApiParameter user);

        [System.ServiceModel.OperationContract(Name = "UserAddSubscription")]
        string UserAddSubscription(string sessionToken, string userName, ArrayOfString orderNumbers);
        
        /// <summary>
        /// Works like UserAddSubscription, with a company number and company name added as separate
        /// strings.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "UserAddSubscriptionWithCompany")]
        string UserAddSubscriptionWithCompany(string sessionToken, string userName,string companyNumber,string companyName, ArrayOfString orderNumbers);

        [System.ServiceModel.OperationContract(Name = "UserDeleteSubscription")]
        string UserDeleteSubscription(string sessionToken, string userName, string orderNumber);

        [System.ServiceModel.OperationContract(Name = "UserDeleteSubscriptionByArticle")]
        string UserDeleteSubscriptionByArticle(string sessionToken, string userName, string articleNumber);

        [System.ServiceModel.OperationContract(Name = "UserGetByOrder")]
        string UserGetByOrder(string sessionToken, string orderNumber, out ArrayOfArrayOfApiParameter users);

        [System.ServiceModel.OperationContract(Name = "UserGetByOrderNumbers")]
        string UserGetByOrderNumbers(string sessionToken, ArrayOfString orderNumbers, out ArrayOfArrayOfApiParameter users);

        /// <summary>
        /// Unlike most lookups here, this returns a single ArrayOfApiParameter rather than a list
        /// of them.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "OrderGetByNumber")]
        string OrderGetByNumber(string sessionToken, string orderNumber, out ArrayOfApiParameter order);

        [System.ServiceModel.OperationContract(Name = "OrderCreate")]
        string OrderCreate(string sessionToken, ArrayOfApiParameter orderParameters);

        /// <summary>
        /// Takes the same parameter type as OrderCreate, so only the operation name tells the two
        /// apart on the wire.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "OrderCreateWithQuota")]
        string OrderCreateWithQuota(string sessionToken, ArrayOfApiParameter orderParameters);

        [System.ServiceModel.OperationContract(Name = "OrderGetProperties")]
        string OrderGetProperties(string sessionToken, out ArrayOfApiParameterMetadata orderParameterMetadata);

        [System.ServiceModel.OperationContract(Name = "OrderGetByUser")]
        string OrderGetByUser(string sessionToken, string userName, out ArrayOfArrayOfApiParameter orders);

        [System.ServiceModel.OperationContract(Name = "OrderGetList")]
        string OrderGetList(string sessionToken, out ArrayOfArrayOfApiParameter orders);

        [System.ServiceModel.OperationContract(Name = "OrderModify")]
        string OrderModify(string sessionToken, ArrayOfApiParameter orderParameters);

        [System.ServiceModel.OperationContract(Name = "OrderGetUnassigned")]
        string OrderGetUnassigned(string sessionToken, out ArrayOfArrayOfApiParameter ordersNotAssignedToAnyUser);

        [System.ServiceModel.OperationContract(Name = "OrderGetByProperty")]
        string OrderGetByProperty(string sessionToken, ArrayOfApiParameter orderProperty, string searchOption, out ArrayOfArrayOfApiParameter orders);

        [System.ServiceModel.OperationContract(Name = "OrderDelete")]
        string OrderDelete(string sessionToken, string orderNumber);

        [System.ServiceModel.OperationContract(Name = "OrderRenew")]
        string OrderRenew(string sessionToken, ArrayOfApiParameter orderParameters);

        [System.ServiceModel.OperationContract(Name = "SubscriptionGetProperties")]
        string SubscriptionGetProperties(string sessionToken, out ArrayOfApiParameterMetadata subscriptionProperties);

        [System.ServiceModel.OperationContract(Name = "SubscriptionGetByUser")]
        string SubscriptionGetByUser(string sessionToken, string userName, out ArrayOfArrayOfApiParameter subscriptions);

        /// <summary>
        /// This is the only operation that sends an ArrayOfArrayOfApiParameter instead of receiving
        /// one, carrying a list of subscription records for one user.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "SubscriptionModify")]
        string SubscriptionModify(string sessionToken, string userName, ArrayOfArrayOfApiParameter subscriptions);

        [System.ServiceModel.OperationContract(Name = "SubscriptionCreateByOrderNumbers")]
        string SubscriptionCreateByOrderNumbers(string sessionToken, string userName, ArrayOfString orderNumbers);

        [System.ServiceModel.OperationContract(Name = "SubscriptionOwnersGetByArticleNumbers")]
        string SubscriptionOwnersGetByArticleNumbers(string sessionToken, ArrayOfString articleNumbers, out ArrayOfArrayOfApiParameter subscriptionOwners);

        /// <summary>
        /// All four quota operations take order parameters as an ArrayOfApiParameter, and Reset and
        /// AddQuota return only the string result.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "QuotaCountGet")]
        string QuotaCountGet(string sessionToken, ArrayOfApiParameter orderParameters, out ArrayOfArrayOfApiParameter quotaCounts);

        [System.ServiceModel.OperationContract(Name = "QuotaCountReset")]
        string QuotaCountReset(string sessionToken, ArrayOfApiParameter orderParameters);

        [System.ServiceModel.OperationContract(Name = "QuotaCountAddQuota")]
        string QuotaCountAddQuota(string sessionToken, ArrayOfApiParameter orderParameters);

        [System.ServiceModel.OperationContract(Name = "QuotaGetOverQuotaSubscriptions")]
        string QuotaGetOverQuotaSubscriptions(string sessionToken, ArrayOfApiParameter orderParameters, out ArrayOfArrayOfApiParameter overQuotaSubscriptions);
    }
}

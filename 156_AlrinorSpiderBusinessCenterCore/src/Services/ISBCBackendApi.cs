using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// External order and user management API. Every call except Login needs a session token from
    /// Login.
    /// </summary>
    public interface ISBCBackendApi
    {
        /// <summary>
        /// When this is false, callers should not use the API.
        /// </summary>
        bool IsBackendApiEnabled { get; }
        /// <summary>
        /// On success, sessionToken receives the token used by the other calls.
        /// </summary>
        BackendApiResult Login(string userName, string password, out string sessionToken);
        /// <summary>
        /// The session token is no longer valid after logout.
        /// </summary>
        BackendApiResult Logout(string sessionToken);
        /// <summary>
        /// Returns a string showing that the session and connection are working.
        /// </summary>
        string ConnectionRoundtripTest(string sessionToken);

        /// <summary>
        /// This function creates a new user account
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="userParameters">User parameters.
        /// The mandatory parameters are LOGIN_NAME, FIRST_NAME, LAST_NAME, PREFERRED_LANGUAGE, CHANGE_PASSWORD. 
        /// In case that the backend Api should set the password automatically it should only pass some random value for CHANGE_PASSWORD. 
        /// The new password wil be set to the value of CHANGE_PASSWORD if it doesn't fulfill the password policy
        /// of the user management system. This function has the ALL parameters are constant. </param>
        BackendApiResult UserCreate(string sessionToken, IList<ApiParameter> userParameters);

        /// <summary>
        /// Returns the names and data types of properties available for every user object in the system.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="userParameters">The user parameter metadata.</param>
        /// <returns></returns>
        BackendApiResult GetExistingUserProperties(string sessionToken, out IList<ApiParameterMetadata> userParameters);

        /// <summary>
        /// Each inner list holds one user's properties.
        /// </summary>
        BackendApiResult GetUsersList(string sessionToken, out IList<IList<ApiParameter>> users);
        /// <summary>
        /// Returns users matching the search criteria
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="userName">Name of the user</param>
        /// <param name="searchOption">Specifies the search option 0 is exact search about the case, 1 is case insensitive search. Values from 2..99 are reserved for future extensions.</param>
        /// <param name="users">Out Users list. Each list contains additional list as user properties --- returns all users if userName is empty or null</param>
        /// <returns>User object properties</returns>
        BackendApiResult GetUsersByUserName(string sessionToken, string userName, SearchOption searchOption, out IList<IList<ApiParameter>> users);
        /// <summary>
        /// Returns users matching the user details and the search criteria.
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="userNames">The user names.</param>
        /// <param name="searchOption">Specifies the search option 0 is exact search about the case, 1 is case insensitive search. Values from 2..99 are reserved for future extensions.</param>
        /// <param name="users">The users.</param>
        /// <returns></returns>
        BackendApiResult GetUsersByUserNames(string sessionToken, IList<string> userNames,
            SearchOption searchOption, out IList<IList<ApiParameter>> users);

        /// <summary>
        /// Returns users matching the user details and the search criteria.
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="userProperty">
        /// A tuple List of properties and search strings.
        /// The name of each property of userProperty must be valid. Valid properties are retrieved by calling the GetUserEditableProperties
        /// </param>
        /// <param name="searchOption">Specifies the search option 0 is exact search about the case, 1 is case insensitive search. Values from 2..99 are reserved for future extensions</param>
        /// <param name="users">The result set</param>
        /// <returns></returns>
        BackendApiResult GetUserByProperty(string sessionToken, IList<ApiParameter> userProperty, SearchOption searchOption, out IList<IList<ApiParameter>> users);

        /// <summary>
        /// Deletes the user completely.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="userName">Name of the user.</param>
        /// <returns></returns>
        BackendApiResult DeleteUser(string sessionToken, string userName);

        /// <summary>
        /// Modifies user parameters.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="userParameters">The user parameters.</param>
        /// <returns></returns>
        BackendApiResult UserModify(string sessionToken, IList<ApiParameter> userParameters);
        /// <summary>
        /// Adds the subscription to user.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="orderNumbers">List of articles.</param>
        /// <returns></returns>
        BackendApiResult AddSubscriptionToUser(string sessionToken, string userName, IList<string> orderNumbers);
        /// <summary>
        /// The company must first be created via the service SubscriptionCreateWithQuota or via . Then this function
        /// adds an existing subscription of a company to the users account
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="userName"></param>
        /// <param name="companyNumber"></param>
        /// <param name="companyName"></param>
        /// <param name="orderNumbers"></param>
        /// <returns></returns>
        BackendApiResult AddSubscriptionWithCompanyToUser(string sessionToken, string userName, string companyNumber, string companyName, IList<string> orderNumbers);
        /// <summary>
        /// Deletes a subscription from a user
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="userName"></param>
        /// <param name="orderNumber"></param>
        /// <returns></returns>
        BackendApiResult DeleteSubscriptionFromUser(string sessionToken, string userName, string orderNumber);
        /// <summary>
        /// Deletes a subscription from a user using an article number
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="userName"></param>
        /// <param name="articleNumber"></param>
        /// <returns></returns>
        BackendApiResult DeleteSubscriptionFromUserByArticleNumber(string sessionToken, string userName, string articleNumber);
        /// <summary>
        /// Gets the order by order number.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="orderNumber">The order string.</param>
        /// <param name="order">The order reference.</param>
        /// <returns></returns>
        BackendApiResult GetOrderByOrderNumber(string sessionToken, string orderNumber, out IList<ApiParameter> order);

        /// <summary>
        /// Returns the orders matching the provided order properties. It expects an IList 
        /// containing exactly one ORDER_NUMBER ApiParameter
        /// </summary>
        /// <param name="orderProperty"></param>
        /// <returns></returns>
        BackendApiResult GetOrderByProperty(string sesseionToken, IList<ApiParameter> orderProperty, SearchOption searchOption, out IList<IList<ApiParameter>> orders);
        /// <summary>
        /// Deletes the order.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="orderNumber">The order number.</param>
        /// <returns></returns>
        BackendApiResult DeleteOrder(string sessionToken, string orderNumber);
        /// <summary>
        /// Creates an order with the associated quota codes.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="orderParameters">The order parameters.</param>
        /// <returns></returns>
        BackendApiResult OrderCreate(string sessionToken, IList<ApiParameter> orderParameters);
        /// <summary>
        /// Creates a subscription with the associated quota codes. Same as the OrderCreate.
        /// </summary>
        /// <remarks>Use an order number containing the %d - this will generate a new unique order number</remarks>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="orderParameters">The order parameters.</param>
        /// <returns></returns>
        BackendApiResult OrderCreateWithQuota(string sessionToken, IList<ApiParameter> orderParameters);
        /// <summary>
        /// Gets the names and data types of properties available for every order object in the system.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="orderParameterMetadata">The order parameter metadata.</param>
        /// <returns></returns>
        BackendApiResult GetExistingOrderProperties(string sessionToken, out IList<ApiParameterMetadata> orderParameterMetadata);
        /// <summary>
        /// Gets all orders of one user.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="orders">The orders.</param>
        /// <returns></returns>
        BackendApiResult GetAllOrdersOfOneUser(string sessionToken, string userName, out IList<IList<ApiParameter>> orders);
        /// <summary>
        /// Gets the users by order.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="orderNumber">The order number.</param>
        /// <param name="users">The users.</param>
        /// <returns></returns>
        BackendApiResult GetUsersByOrder(string sessionToken, string orderNumber, out IList<IList<ApiParameter>> users);
        /// <summary>
        /// Gets the users using multiple order numbers. Order numbers can be split by ',' characters  or quoted
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="orderNumbers"></param>
        /// <param name="users"></param>
        /// <returns></returns>
        BackendApiResult GetUsersByOrderNumbers(string sessionToken, IList<string> orderNumbers, out IList<IList<ApiParameter>> users);
        /// <summary>
        /// Modifies the order.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="orderParameters">The order parameters.</param>
        /// <returns></returns>
        BackendApiResult ModifyOrder(string sessionToken, IList<ApiParameter> orderParameters);
        /// <summary>
        /// Gets all orders.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="orders">Returns all orders of all users</param>
        /// <returns></returns>
        BackendApiResult GetOrders(string sessionToken, out IList<IList<ApiParameter>> orders);
        /// <summary>
        /// Returns all orders that are not assigned to a user
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="ordersNotAssignedToAnyUser">The orders not assigned to any user</param>
        /// <returns></returns>
        BackendApiResult GetOrdersNotAssignedToAnyUser(string sessionToken, out IList<IList<ApiParameter>> ordersNotAssignedToAnyUser);
        /// <summary>
        /// Gets the names and data types of properties available for every subscription object in the system.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="subscriptionProperties">The list of subscription properties.</param>
        /// <returns></returns>
        BackendApiResult GetExistingSubscriptionProperties(string sessionToken, out IList<ApiParameterMetadata> subscriptionProperties);
        /// <summary>
        /// Gets the subscription by user.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="subscriptions">The subscriptions.</param>
        /// <returns></returns>
        BackendApiResult SubscriptionGetByUser(string sessionToken, string userName, out IList<IList<ApiParameter>> subscriptions);
        /// <summary>
        /// Modifies the subscription.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="subscriptions">The subscription data (list of list of parameters).</param>
        /// <returns></returns>
        BackendApiResult SubscriptionModify(string sessionToken, string userName, IList<IList<ApiParameter>> subscriptions);
        /// <summary>
        /// Creates the SBC subscription(s) by order number(s). The order number(s) can be provided as a comma 
        /// separated string.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="orderNumbers">The order number(s).</param>
        /// <returns></returns>
        BackendApiResult CreateSbcSubscriptionsByOrderNumbers(string sessionToken, string userName, IList<string> orderNumbers);

        /// <summary>
        /// Gets the subscription owners by article numbers.
        /// </summary>
        /// <param name="sessionToken">The session token.</param>
        /// <param name="articleNumbers">The article numbers.</param>
        /// <param name="subscriptionOwners">The subscription owners.</param>
        /// <returns></returns>
        BackendApiResult GetSubscriptionOwnersByArticleNumbers(string sessionToken, IList<string> articleNumbers, out IList<IList<ApiParameter>> subscriptionOwners);

        /// <summary>
        /// Returns all orders which a quota code that is already reached
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="orderParameters"></param>
        /// <param name="overQuotaSubscriptions"></param>
        /// <returns></returns>
        BackendApiResult QuotaGetOverQuotaSubscriptions(string sessionToken, IList<ApiParameter> orderParameters, out IList<IList<ApiParameter>> overQuotaSubscriptions);
        /// <summary>
        /// Retrieves the quota counts for a specific quota code and subscription order number, or if order number is empty it
        /// retrieves all quota counts for all orders across all users
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="orderParameters"></param>
        /// <param name="quotaCounts"></param>
        /// <returns></returns>
        BackendApiResult QuotaCountGet(string sessionToken, IList<ApiParameter> orderParameters, out IList<IList<ApiParameter>> quotaCounts);
        /// <summary>
        /// Resets the quota count identified by orderParameters.
        /// </summary>
        BackendApiResult QuotaCountReset(string sessionToken, IList<ApiParameter> orderParameters);
        // add quota count
        BackendApiResult QuotaCountAddQuota(string sessionToken, IList<ApiParameter> orderParameters);
        // renew order
        /// <summary>
        /// Renews an existing subscription. The execution is subject to the following restrictions:
        /// Only subscriptions of quota consumption models may be renewed
        /// </summary>
        /// <param name="sessionToken"></param>
        /// <param name="orderParameters"></param>
        /// <returns></returns>
        BackendApiResult OrderRenew(string sessionToken, IList<ApiParameter> orderParameters);
    }
}

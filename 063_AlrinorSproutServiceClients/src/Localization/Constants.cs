namespace Alrinor.Sprout.Service.Clients.Localization
{
    /// <summary>
    /// Header, form-field and media-type names of the localization service's requests. The three
    /// form-field names make the sign-in form a resource-owner password grant
    /// (username, password, grant_type=password).
    /// </summary>
    internal static class Constants
    {
        public const string JsonContentType = "application/json";

        public const string AuthenticationScheme = "Bearer";

        public const string GrantTypeHeaderName = "username";

        public const string ClientIdHeaderName = "password";

        public const string ResourceOwnerHeaderName = "grant_type";
    }
}

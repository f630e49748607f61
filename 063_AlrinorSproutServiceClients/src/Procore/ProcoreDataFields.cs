namespace Alrinor.Sprout.Service.Clients.Procore
{
	/// <summary>
	/// Represents fields for requests
	/// </summary>
	internal static class ProcoreDataFields
	{
		/// -P1 ---------------------------------------------------------------------------------------------
		/// PROPERTIES
		/// -P2 ---------------------------------------------------------------------------------------------
		/// Gets the name of the access token field.
		internal const string AccessToken = "access_token";

		/// Gets the name of the authorization code field.
		internal const string AuthorizationCode = "authorization_code";

		/// Gets the name of the client id field.
		internal const string ClientId = "client_id";

		/// Gets the name of the client secret field.
		internal const string ClientSecret = "client_secret";
		
		/// Gets the name of the code field.
		internal const string Code = "code";
		
		/// Gets the name of the company id field.
		internal const string CompanyId = "company_id";

		/// Gets the name of the created at field.
		internal const string CreatedAt = "created_at";

		/// Gets the name of the expires in field.
		internal const string ExpiresIn = "expires_in";

		/// Gets the name of the grant type field.
		internal const string GrantType = "grant_type";

		/// Gets the name of the id field.
		internal const string Id = "id";

		/// Gets the name of the project id field.
		internal const string ProjectId = "project_id";

		/// Gets the name of the redirect URI field.
		internal const string RedirectUri = "redirect_uri";

		/// Gets the name of the refresh token field.
		internal const string RefreshToken = "refresh_token";

		/// Gets the name of the response type field.
		internal const string ResponseType = "response_type";

		/// Gets the name of the token type field.
		internal const string TokenType = "token_type";
	}
}

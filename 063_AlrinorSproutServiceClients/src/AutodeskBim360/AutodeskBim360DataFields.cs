namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
	/// <summary>
	/// Represents fields for requests
	/// </summary>
	internal static class AutodeskBim360DataFields
	{
		/// -P1 ---------------------------------------------------------------------------------------------
		/// PROPERTIES
		/// -P2 ---------------------------------------------------------------------------------------------
		/// Gets the name of the access token field.
		internal const string AccessToken = "access_token";

		/// Gets the name of the code field.
		internal const string Code = "code";

		/// Gets the name of the refresh token field.
		internal const string RefreshToken = "refresh_token";

		/// Gets the name of the Bim360 collection.
		internal const string Bim360 = "bim360";

		/// Gets the name of the core collection.
		internal const string Core = "core";

		/// Gets the name of the data collection.
		internal const string Data = "data";

		/// Gets the name of the json error field.
		internal const string Error = "error";

		/// Gets the name of the expires in field.
		internal const string ExpiresIn = "expires_in";

		/// Gets the name of the extension field.
		internal const string Extension = "extension";

		/// Gets the name of the folder field.
		internal const string Folder = ":Folder";

		/// Gets the name of the hidden field.
		internal const string Hidden = "hidden";

		/// Gets the name of the items collection.
		internal const string Items = "items";

		/// Gets the name of the last modified time field.
		internal const string LastModifiedTime = "lastModifiedTime";

		/// Gets the name of the last modified user name field.
		internal const string LastModifiedUserName = "lastModifiedUserName";

		/// Gets the name of the create time field.
		internal const string CreateTime = "createTime";

		/// Gets the name of the create user name field.
		internal const string CreateUserName = "createUserName";

		/// Gets the name of the object count field.
		internal const string ObjectCount = "objectCount";

		/// Gets the name of the storage size field.
		internal const string StorageSize = "storageSize";

		/// Gets the name of the versions collection.
		internal const string Versions = "versions";

		/// Gets the name of the version number field.
		internal const string VersionNumber = "versionNumber";

		/// Gets the name of the viewable name field.
		internal const string ViewableName = "viewableName";
	}
}

using System;

namespace Alrinor.Sprout.Service.Clients.Bricsys247
{
	/// <summary>
	/// Represents fields for requests
	/// </summary>
	internal static class Bricsys247DataFields
	{
		/// -P1 ---------------------------------------------------------------------------------------------
		/// PROPERTIES
		/// -P2 ---------------------------------------------------------------------------------------------
		/// Gets the name of the id field.
		internal const string Id = "ID";

		/// Gets the name of the items collection.
		internal const string Items = "Items";

		/// Gets the name of the name field.
		internal const string Name = "Name";

		/// Gets the name of the object type field.
		internal const string ObjectType = "ObjectType";

		/// Gets the name of the type field.
		internal const string Type = "Type";
	}
}

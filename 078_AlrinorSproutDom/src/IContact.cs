using System.CodeDom.Compiler;
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
	[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(ContactMetadata))]
	public interface IContact : IMetadataProvider, IEquatable<IContact>
	{
		string ContactId
		{
			get;
			set;
		}

		string Name
		{
			get;
			set;
		}

		string Company
		{
			get;
			set;
		}

		string JobTitle
		{
			get;
			set;
		}

		string Department
		{
			get;
			set;
		}

		string Office
		{
			get;
			set;
		}

		string Phone
		{
			get;
			set;
		}

		string Skype
		{
			get;
			set;
		}

		string Website
		{
			get;
			set;
		}

		string Street
		{
			get;
			set;
		}

		string City
		{
			get;
			set;
		}

		string StateProvince
		{
			get;
			set;
		}

		string PostalCode
		{
			get;
			set;
		}

		string CountryRegion
		{
			get;
			set;
		}

		string Notes
		{
			get;
			set;
		}
	}
}

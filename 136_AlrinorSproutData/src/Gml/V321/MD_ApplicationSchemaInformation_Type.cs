using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V321
{
	[Serializable]
	[XmlType(Namespace = "http://www.isotc211.org/2005/gmd")]
	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlRoot(Namespace = "http://www.isotc211.org/2005/gmd", IsNullable = false)]
	public class MD_ApplicationSchemaInformation_Type : AbstractObject_Type
	{
		private CI_Citation_PropertyType nameField;

		private CharacterString_PropertyType schemaLanguageField;

		private CharacterString_PropertyType constraintLanguageField;

		private CharacterString_PropertyType schemaAsciiField;

		private Binary_PropertyType graphicsFileField;

		private Binary_PropertyType softwareDevelopmentFileField;

		private CharacterString_PropertyType softwareDevelopmentFileFormatField;

		[XmlElement(Order = 0)]
		public CI_Citation_PropertyType name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
			}
		}

		[XmlElement(Order = 1)]
		public CharacterString_PropertyType schemaLanguage
		{
			get
			{
				return schemaLanguageField;
			}
			set
			{
				schemaLanguageField = value;
			}
		}

		[XmlElement(Order = 2)]
		public CharacterString_PropertyType constraintLanguage
		{
			get
			{
				return constraintLanguageField;
			}
			set
			{
				constraintLanguageField = value;
			}
		}

		[XmlElement(Order = 3)]
		public CharacterString_PropertyType schemaAscii
		{
			get
			{
				return schemaAsciiField;
			}
			set
			{
				schemaAsciiField = value;
			}
		}

		[XmlElement(Order = 4)]
		public Binary_PropertyType graphicsFile
		{
			get
			{
				return graphicsFileField;
			}
			set
			{
				graphicsFileField = value;
			}
		}

		[XmlElement(Order = 5)]
		public Binary_PropertyType softwareDevelopmentFile
		{
			get
			{
				return softwareDevelopmentFileField;
			}
			set
			{
				softwareDevelopmentFileField = value;
			}
		}

		[XmlElement(Order = 6)]
		public CharacterString_PropertyType softwareDevelopmentFileFormat
		{
			get
			{
				return softwareDevelopmentFileFormatField;
			}
			set
			{
				softwareDevelopmentFileFormatField = value;
			}
		}

		public bool nameSpecified
		{
			get
			{
				return !object.Equals(nameField, null);
			}
		}

		public bool schemaLanguageSpecified
		{
			get
			{
				return !object.Equals(schemaLanguageField, null);
			}
		}

		public bool constraintLanguageSpecified
		{
			get
			{
				return !object.Equals(constraintLanguageField, null);
			}
		}

		public bool schemaAsciiSpecified
		{
			get
			{
				return !object.Equals(schemaAsciiField, null);
			}
		}

		public bool graphicsFileSpecified
		{
			get
			{
				return !object.Equals(graphicsFileField, null);
			}
		}

		public bool softwareDevelopmentFileSpecified
		{
			get
			{
				return !object.Equals(softwareDevelopmentFileField, null);
			}
		}

		public bool softwareDevelopmentFileFormatSpecified
		{
			get
			{
				return !object.Equals(softwareDevelopmentFileFormatField, null);
			}
		}

		public MD_ApplicationSchemaInformation_Type()
		{
			nameField = new CI_Citation_PropertyType();
			schemaLanguageField = new CharacterString_PropertyType();
			constraintLanguageField = new CharacterString_PropertyType();
			schemaAsciiField = new CharacterString_PropertyType();
			graphicsFileField = new Binary_PropertyType();
			softwareDevelopmentFileField = new Binary_PropertyType();
			softwareDevelopmentFileFormatField = new CharacterString_PropertyType();
		}
	}
}

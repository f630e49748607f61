namespace Alrinor.Sprout.Data.Gml.V321
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Xml.Serialization;

	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.isotc211.org/2005/gmd")]
	[XmlRoot(Namespace="http://www.isotc211.org/2005/gmd", IsNullable=false)]
	public class MD_MetadataExtensionInformation_PropertyType
	{
		private MD_MetadataExtensionInformation_Type mD_MetadataExtensionInformationField;

		private string uuidrefField;

		private string nilReasonField;

		[XmlElement(Order=0)]
		public MD_MetadataExtensionInformation_Type MD_MetadataExtensionInformation
		{
			get
			{
				return this.mD_MetadataExtensionInformationField;
			}
			set
			{
				this.mD_MetadataExtensionInformationField = value;
			}
		}

		[XmlAttribute]
		public string uuidref
		{
			get
			{
				return this.uuidrefField;
			}
			set
			{
				this.uuidrefField = value;
			}
		}

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.isotc211.org/2005/gco")]
		public string nilReason
		{
			get
			{
				return this.nilReasonField;
			}
			set
			{
				this.nilReasonField = value;
			}
		}

		public bool MD_MetadataExtensionInformationSpecified
		{
			get
			{
				return !object.Equals(this.mD_MetadataExtensionInformationField, null);
			}
		}

		public bool uuidrefSpecified
		{
			get
			{
				return !object.Equals(this.uuidrefField, null);
			}
		}

		public bool nilReasonSpecified
		{
			get
			{
				return !object.Equals(this.nilReasonField, null);
			}
		}

		public MD_MetadataExtensionInformation_PropertyType()
		{
			this.mD_MetadataExtensionInformationField = new MD_MetadataExtensionInformation_Type();
		}
	}
}
namespace Alrinor.Sprout.Data.Gml.V321
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Xml.Serialization;

	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.isotc211.org/2005/gmd")]
	[XmlRoot(Namespace="http://www.isotc211.org/2005/gmd", IsNullable=false)]
	public class MD_MetadataExtensionInformation_Type : AbstractObject_Type
	{
		private CI_OnlineResource_PropertyType extensionOnLineResourceField;

		private MD_ExtendedElementInformation_PropertyType[] extendedElementInformationField;

		[XmlElement(Order=0)]
		public CI_OnlineResource_PropertyType extensionOnLineResource
		{
			get
			{
				return this.extensionOnLineResourceField;
			}
			set
			{
				this.extensionOnLineResourceField = value;
			}
		}

		[XmlElement("extendedElementInformation", Order=1)]
		public MD_ExtendedElementInformation_PropertyType[] extendedElementInformation
		{
			get
			{
				return this.extendedElementInformationField;
			}
			set
			{
				this.extendedElementInformationField = value;
			}
		}

		public bool extensionOnLineResourceSpecified
		{
			get
			{
				return !object.Equals(this.extensionOnLineResourceField, null);
			}
		}

		public bool extendedElementInformationSpecified
		{
			get
			{
				return !object.Equals(this.extendedElementInformationField, null);
			}
		}

		public MD_MetadataExtensionInformation_Type()
		{
			this.extensionOnLineResourceField = null;
			this.extendedElementInformationField = null;
		}
	}
}
namespace Alrinor.Sprout.Data.Gml.V321
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Xml.Serialization;

	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.isotc211.org/2005/gmd")]
	[XmlRoot(Namespace="http://www.isotc211.org/2005/gmd", IsNullable=false)]
	public class MD_ExtendedElementInformation_PropertyType
	{
		private MD_ExtendedElementInformation_Type mD_ExtendedElementInformationField;

		private string uuidrefField;

		private string nilReasonField;

		[XmlElement(Order=0)]
		public MD_ExtendedElementInformation_Type MD_ExtendedElementInformation
		{
			get
			{
				return this.mD_ExtendedElementInformationField;
			}
			set
			{
				this.mD_ExtendedElementInformationField = value;
			}
		}

		[XmlAttribute]
		public string uuidref
		{
			get
			{
				return this.uuidrefField;
			}
			set
			{
				this.uuidrefField = value;
			}
		}

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.isotc211.org/2005/gco")]
		public string nilReason
		{
			get
			{
				return this.nilReasonField;
			}
			set
			{
				this.nilReasonField = value;
			}
		}

		public bool MD_ExtendedElementInformationSpecified
		{
			get
			{
				return !object.Equals(this.mD_ExtendedElementInformationField, null);
			}
		}

		public bool uuidrefSpecified
		{
			get
			{
				return !object.Equals(this.uuidrefField, null);
			}
		}

		public bool nilReasonSpecified
		{
			get
			{
				return !object.Equals(this.nilReasonField, null);
			}
		}

		public MD_ExtendedElementInformation_PropertyType()
		{
			this.mD_ExtendedElementInformationField = new MD_ExtendedElementInformation_Type();
		}
	}
}
namespace Alrinor.Sprout.Data.Gml.V321
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Xml.Serialization;

	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.isotc211.org/2005/gmd")]
	[XmlRoot(Namespace="http://www.isotc211.org/2005/gmd", IsNullable=false)]
	public class MD_ExtendedElementInformation_Type : AbstractObject_Type
	{
		private CharacterString_PropertyType nameField;

		private CharacterString_PropertyType shortNameField;

		private Integer_PropertyType domainCodeField;

		private CharacterString_PropertyType definitionField;

		private MD_ObligationCode_PropertyType obligationField;

		private CharacterString_PropertyType conditionField;

		private MD_DatatypeCode_PropertyType dataTypeField;

		private CharacterString_PropertyType maximumOccurrenceField;

		private CharacterString_PropertyType domainValueField;

		private CharacterString_PropertyType[] parentEntityField;

		private CharacterString_PropertyType ruleField;

		private CharacterString_PropertyType[] rationaleField;

		private CI_ResponsibleParty_PropertyType[] sourceField;

		[XmlElement(Order=0)]
		public CharacterString_PropertyType name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		[XmlElement(Order=1)]
		public CharacterString_PropertyType shortName
		{
			get
			{
				return this.shortNameField;
			}
			set
			{
				this.shortNameField = value;
			}
		}

		[XmlElement(Order=2)]
		public Integer_PropertyType domainCode
		{
			get
			{
				return this.domainCodeField;
			}
			set
			{
				this.domainCodeField = value;
			}
		}

		[XmlElement(Order=3)]
		public CharacterString_PropertyType definition
		{
			get
			{
				return this.definitionField;
			}
			set
			{
				this.definitionField = value;
			}
		}

		[XmlElement(Order=4)]
		public MD_ObligationCode_PropertyType obligation
		{
			get
			{
				return this.obligationField;
			}
			set
			{
				this.obligationField = value;
			}
		}

		[XmlElement(Order=5)]
		public CharacterString_PropertyType condition
		{
			get
			{
				return this.conditionField;
			}
			set
			{
				this.conditionField = value;
			}
		}

		[XmlElement(Order=6)]
		public MD_DatatypeCode_PropertyType dataType
		{
			get
			{
				return this.dataTypeField;
			}
			set
			{
				this.dataTypeField = value;
			}
		}

		[XmlElement(Order=7)]
		public CharacterString_PropertyType maximumOccurrence
		{
			get
			{
				return this.maximumOccurrenceField;
			}
			set
			{
				this.maximumOccurrenceField = value;
			}
		}

		[XmlElement(Order=8)]
		public CharacterString_PropertyType domainValue
		{
			get
			{
				return this.domainValueField;
			}
			set
			{
				this.domainValueField = value;
			}
		}

		[XmlElement("parentEntity", Order=9)]
		public CharacterString_PropertyType[] parentEntity
		{
			get
			{
				return this.parentEntityField;
			}
			set
			{
				this.parentEntityField = value;
			}
		}

		[XmlElement(Order=10)]
		public CharacterString_PropertyType rule
		{
			get
			{
				return this.ruleField;
			}
			set
			{
				this.ruleField = value;
			}
		}

		[XmlElement("rationale", Order=11)]
		public CharacterString_PropertyType[] rationale
		{
			get
			{
				return this.rationaleField;
			}
			set
			{
				this.rationaleField = value;
			}
		}

		[XmlElement("source", Order=12)]
		public CI_ResponsibleParty_PropertyType[] source
		{
			get
			{
				return this.sourceField;
			}
			set
			{
				this.sourceField = value;
			}
		}

		public bool nameSpecified
		{
			get
			{
				return !object.Equals(this.nameField, null);
			}
		}

		public bool shortNameSpecified
		{
			get
			{
				return !object.Equals(this.shortNameField, null);
			}
		}

		public bool domainCodeSpecified
		{
			get
			{
				return !object.Equals(this.domainCodeField, null);
			}
		}

		public bool definitionSpecified
		{
			get
			{
				return !object.Equals(this.definitionField, null);
			}
		}

		public bool obligationSpecified
		{
			get
			{
				return !object.Equals(this.obligationField, null);
			}
		}

		public bool conditionSpecified
		{
			get
			{
				return !object.Equals(this.conditionField, null);
			}
		}

		public bool dataTypeSpecified
		{
			get
			{
				return !object.Equals(this.dataTypeField, null);
			}
		}

		public bool maximumOccurrenceSpecified
		{
			get
			{
				return !object.Equals(this.maximumOccurrenceField, null);
			}
		}

		public bool domainValueSpecified
		{
			get
			{
				return !object.Equals(this.domainValueField, null);
			}
		}

		public bool parentEntitySpecified
		{
			get
			{
				return !object.Equals(this.parentEntityField, null);
			}
		}

		public bool ruleSpecified
		{
			get
			{
				return !object.Equals(this.ruleField, null);
			}
		}

		public bool rationaleSpecified
		{
			get
			{
				return !object.Equals(this.rationaleField, null);
			}
		}

		public bool sourceSpecified
		{
			get
			{
				return !object.Equals(this.sourceField, null);
			}
		}
	}
}
namespace Alrinor.Sprout.Data.Gml.V321
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Xml.Serialization;

	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.isotc211.org/2005/gmd")]
	[XmlRoot(Namespace="http://www.isotc211.org/2005/gmd", IsNullable=false)]
	public class MD_ObligationCode_PropertyType
	{
		private MD_ObligationCode_Type mD_ObligationCodeField;

		private string nilReasonField;

		[XmlElement(Order=0)]
		public MD_ObligationCode_Type MD_ObligationCode
		{
			get
			{
				return this.mD_ObligationCodeField;
			}
			set
			{
				this.mD_ObligationCodeField = value;
			}
		}

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.isotc211.org/2005/gco")]
		public string nilReason
		{
			get
			{
				return this.nilReasonField;
			}
			set
			{
				this.nilReasonField = value;
			}
		}

		public bool MD_ObligationCodeSpecified
		{
			get
			{
				return !object.Equals(this.mD_ObligationCodeField, null);
			}
		}

		public bool nilReasonSpecified
		{
			get
			{
				return !object.Equals(this.nilReasonField, null);
			}
		}

		public MD_ObligationCode_PropertyType()
		{
			this.mD_ObligationCodeField = null;
		}
	}
}
namespace Alrinor.Sprout.Data.Gml.V321
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Xml.Serialization;

	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.isotc211.org/2005/gmd")]
	[XmlRoot(Namespace="http://www.isotc211.org/2005/gmd", IsNullable=false)]
	public class MD_DatatypeCode_PropertyType
	{
		private CodeListValue_Type mD_DatatypeCodeField;

		private string nilReasonField;

		[XmlElement(Order=0)]
		public CodeListValue_Type MD_DatatypeCode
		{
			get
			{
				return this.mD_DatatypeCodeField;
			}
			set
			{
				this.mD_DatatypeCodeField = value;
			}
		}

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.isotc211.org/2005/gco")]
		public string nilReason
		{
			get
			{
				return this.nilReasonField;
			}
			set
			{
				this.nilReasonField = value;
			}
		}

		public bool MD_DatatypeCodeSpecified
		{
			get
			{
				return !object.Equals(this.mD_DatatypeCodeField, null);
			}
		}

		public bool nilReasonSpecified
		{
			get
			{
				return !object.Equals(this.nilReasonField, null);
			}
		}

		public MD_DatatypeCode_PropertyType()
		{
			this.mD_DatatypeCodeField = new CodeListValue_Type();
		}
	}
}
namespace Alrinor.Sprout.Data.Gml.V321
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Xml.Serialization;

	[GeneratedCode("System.Xml", "4.7.2117.0")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://www.isotc211.org/2005/gmd")]
	[XmlRoot(Namespace="http://www.isotc211.org/2005/gmd", IsNullable=false)]
	public class MD_Identification_PropertyType
	{
		private AbstractMD_Identification_Type abstractMD_IdentificationField;

		private string uuidrefField;

		private string nilReasonField;

		[XmlElement(Order=0)]
		public AbstractMD_Identification_Type AbstractMD_Identification
		{
			get
			{
				return this.abstractMD_IdentificationField;
			}
			set
			{
				this.abstractMD_IdentificationField = value;
			}
		}

		[XmlAttribute]
		public string uuidref
		{
			get
			{
				return this.uuidrefField;
			}
			set
			{
				this.uuidrefField = value;
			}
		}

		[XmlAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.isotc211.org/2005/gco")]
		public string nilReason
		{
			get
			{
				return this.nilReasonField;
			}
			set
			{
				this.nilReasonField = value;
			}
		}

		public bool AbstractMD_IdentificationSpecified
		{
			get
			{
				return !object.Equals(this.abstractMD_IdentificationField, null);
			}
		}

		public bool uuidrefSpecified
		{
			get
			{
				return !object.Equals(this.uuidrefField, null);
			}
		}

		public bool nilReasonSpecified
		{
			get
			{
				return !object.Equals(this.nilReasonField, null);
			}
		}

		public MD_Identification_PropertyType()
		{
			this.abstractMD_IdentificationField = null;
		}
	}
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	[DesignerCategory("code")]
	[Serializable]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.6", IsNullable = true)]
	[XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
	public class TransformationCommonPointPairType
	{
		private UseKind useKindField;

		private string systemAPtIdField;

		private string systemBPtIdField;

		private string uniqueIDAField;

		private string uniqueIDBField;

		private HeightKindType heightKindAField;

		private HeightKindType heightKindBField;

		[XmlAttribute]
		public UseKind useKind
		{
			get
			{
				return useKindField;
			}
			set
			{
				useKindField = value;
			}
		}

		[XmlAttribute]
		public string systemAPtId
		{
			get
			{
				return systemAPtIdField;
			}
			set
			{
				systemAPtIdField = value;
			}
		}

		[XmlAttribute]
		public string systemBPtId
		{
			get
			{
				return systemBPtIdField;
			}
			set
			{
				systemBPtIdField = value;
			}
		}

		[XmlAttribute]
		public string uniqueIDA
		{
			get
			{
				return uniqueIDAField;
			}
			set
			{
				uniqueIDAField = value;
			}
		}

		[XmlAttribute]
		public string uniqueIDB
		{
			get
			{
				return uniqueIDBField;
			}
			set
			{
				uniqueIDBField = value;
			}
		}

		[XmlAttribute]
		public HeightKindType heightKindA
		{
			get
			{
				return heightKindAField;
			}
			set
			{
				heightKindAField = value;
			}
		}

		[XmlAttribute]
		public HeightKindType heightKindB
		{
			get
			{
				return heightKindBField;
			}
			set
			{
				heightKindBField = value;
			}
		}
	}
}

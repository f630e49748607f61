using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
	/// <remarks />
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	[Serializable]
	[XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = true)]
	[DesignerCategory("code")]
	public class TransformationCommonPointPairType
	{
		private UseKind useKindField;

		private string systemAPtIdField;

		private string systemBPtIdField;

		private string uniqueIDAField;

		private string uniqueIDBField;

		private HeightKindType heightKindAField;

		private HeightKindType heightKindBField;

		/// <remarks />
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

		/// <remarks />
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

		/// <remarks />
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

		/// <remarks />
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

		/// <remarks />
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

		/// <remarks />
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

		/// <remarks />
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

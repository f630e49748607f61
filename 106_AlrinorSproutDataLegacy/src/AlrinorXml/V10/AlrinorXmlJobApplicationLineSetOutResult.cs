using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Legacy.AlrinorXml.V10
{
	[GeneratedCode("System.Xml", "4.0.30319.34234")]
	[Serializable]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
	public class AlrinorXmlJobApplicationLineSetOutResult
	{
		private double deltaHgtField;

		private double deltaDHgtField;

		private double deltaDistField;

		private Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.setOutResultType methodField;

		public AlrinorXmlJobApplicationLineSetOutResult()
		{
			this.deltaHgtField = 0.0;
			this.deltaDHgtField = 0.0;
			this.deltaDistField = 0.0;
			this.methodField = Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.setOutResultType.DeltaH;
		}

		[XmlAttribute]
		[DefaultValue(0.0)]
		public double DeltaHgt
		{
			get
			{
				return this.deltaHgtField;
			}
			set
			{
				this.deltaHgtField = value;
			}
		}

		[DefaultValue(0.0)]
		[XmlAttribute]
		public double DeltaDHgt
		{
			get
			{
				return this.deltaDHgtField;
			}
			set
			{
				this.deltaDHgtField = value;
			}
		}

		[DefaultValue(0.0)]
		[XmlAttribute]
		public double DeltaDist
		{
			get
			{
				return this.deltaDistField;
			}
			set
			{
				this.deltaDistField = value;
			}
		}

		[XmlAttribute]
		[DefaultValue(Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.setOutResultType.DeltaH)]
		public Alrinor.Sprout.Data.Legacy.AlrinorXml.V10.setOutResultType Method
		{
			get
			{
				return this.methodField;
			}
			set
			{
				this.methodField = value;
			}
		}
	}
}

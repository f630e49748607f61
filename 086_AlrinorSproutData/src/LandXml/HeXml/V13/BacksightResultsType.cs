namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
	using System.Xml.Serialization;
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
	public partial class BacksightResultsType
	{
		
		private UseObservations useObsField;
		
		private string idField;
		
		private UseKind useKindField;
		
		private double? deltaHzField;
		
		private string deltaHzDistField;
		
		private string deltaHgtField;

		public BacksightResultsType()
		{
			this.useObsField = new UseObservations();
		}

		public UseObservations UseObs
		{
			get
			{
				return this.useObsField;
			}
			set
			{
				this.useObsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string id
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public UseKind useKind
		{
			get
			{
				return this.useKindField;
			}
			set
			{
				this.useKindField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double deltaHz
		{
			get
			{
				return this.deltaHzField.HasValue ? this.deltaHzField.Value : 0d;
			}
			set
			{
				this.deltaHzField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool deltaHzSpecified
		{
			get
			{
				return this.deltaHzField.HasValue;
			}
			set
			{
				if (!value)
				{
					this.deltaHzField = null;
				}
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string deltaHzDist
		{
			get
			{
				return this.deltaHzDistField;
			}
			set
			{
				this.deltaHzDistField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string deltaHgt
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
	}
}

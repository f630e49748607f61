namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
	using System.Xml.Serialization;
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
	public class UseObservations
	{
		
		private bool? bUseHzField;
		
		private bool? bUseHzDistField;
		
		private bool? bUseVzField;
		
		private bool? bUseVzDistField;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool bUseHz
		{
			get
			{
				return this.bUseHzField.HasValue ? this.bUseHzField.Value : false;
			}
			set
			{
				this.bUseHzField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool bUseHzSpecified
		{
			get
			{
				return this.bUseHzField.HasValue;
			}
			set
			{
				if (!value)
				{
					this.bUseHzField = null;
				}
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool bUseHzDist
		{
			get
			{
				return this.bUseHzDistField.HasValue ? this.bUseHzDistField.Value : false;
			}
			set
			{
				this.bUseHzDistField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool bUseHzDistSpecified
		{
			get
			{
				return this.bUseHzDistField.HasValue;
			}
			set
			{
				if (!value)
				{
					this.bUseHzDistField = null;
				}
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool bUseVz
		{
			get
			{
				return this.bUseVzField.HasValue ? this.bUseVzField.Value : false;
			}
			set
			{
				this.bUseVzField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool bUseVzSpecified
		{
			get
			{
				return this.bUseVzField.HasValue;
			}
			set
			{
				if (!value)
				{
					this.bUseVzField = null;
				}
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool bUseVzDist
		{
			get
			{
				return this.bUseVzDistField.HasValue ? this.bUseVzDistField.Value : false;
			}
			set
			{
				this.bUseVzDistField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool bUseVzDistSpecified
		{
			get
			{
				return this.bUseVzDistField.HasValue;
			}
			set
			{
				if (!value)
				{
					this.bUseVzDistField = null;
				}
			}
		}
	}
}

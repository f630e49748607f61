namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
	using System.Xml.Serialization;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class HexagonLandXMLApplicationResultsApplicationCOGOIntersection : COGOCommon
	{

		private string cOGOIntersectionPoint1IDField;

		private string cOGOIntersectionPoint2IDField;

		private string cOGOIntersectionPoint3IDField;

		private string cOGOIntersectionPoint4IDField;

		private double? cOGOIntersectionDirectionLine1Field;

		private double? cOGOIntersectionDirectionLine2Field;

		private double? cOGOIntersectionHzDistLine1Field;

		private double? cOGOIntersectionHzDistLine2Field;

		private string cOGOIntersectionOffsetLine1Field;

		private string cOGOIntersectionOffsetLine2Field;

		private string cOGOIntersectionQuadrantLine1Field;

		private string cOGOIntersectionQuadrantLine2Field;

		private string cOGOIntersectionMethodField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string COGOIntersectionPoint1ID
		{
			get
			{
				return this.cOGOIntersectionPoint1IDField;
			}
			set
			{
				this.cOGOIntersectionPoint1IDField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string COGOIntersectionPoint2ID
		{
			get
			{
				return this.cOGOIntersectionPoint2IDField;
			}
			set
			{
				this.cOGOIntersectionPoint2IDField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string COGOIntersectionPoint3ID
		{
			get
			{
				return this.cOGOIntersectionPoint3IDField;
			}
			set
			{
				this.cOGOIntersectionPoint3IDField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string COGOIntersectionPoint4ID
		{
			get
			{
				return this.cOGOIntersectionPoint4IDField;
			}
			set
			{
				this.cOGOIntersectionPoint4IDField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double COGOIntersectionDirectionLine1
		{
			get
			{
				if (this.cOGOIntersectionDirectionLine1Field.HasValue)
				{
					return this.cOGOIntersectionDirectionLine1Field.Value;
				}
				else
				{
					return 0F;
				}
			}
			set
			{
				this.cOGOIntersectionDirectionLine1Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool COGOIntersectionDirectionLine1Specified
		{
			get
			{
				return this.cOGOIntersectionDirectionLine1Field.HasValue;
			}
			set
			{
				if (value == false)
				{
					this.cOGOIntersectionDirectionLine1Field = null;
				}
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double COGOIntersectionDirectionLine2
		{
			get
			{
				if (this.cOGOIntersectionDirectionLine2Field.HasValue)
				{
					return this.cOGOIntersectionDirectionLine2Field.Value;
				}
				else
				{
					return 0F;
				}
			}
			set
			{
				this.cOGOIntersectionDirectionLine2Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool COGOIntersectionDirectionLine2Specified
		{
			get
			{
				return this.cOGOIntersectionDirectionLine2Field.HasValue;
			}
			set
			{
				if (value == false)
				{
					this.cOGOIntersectionDirectionLine2Field = null;
				}
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double COGOIntersectionHzDistLine1
		{
			get
			{
				if (this.cOGOIntersectionHzDistLine1Field.HasValue)
				{
					return this.cOGOIntersectionHzDistLine1Field.Value;
				}
				else
				{
					return 0F;
				}
			}
			set
			{
				this.cOGOIntersectionHzDistLine1Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool COGOIntersectionHzDistLine1Specified
		{
			get
			{
				return this.cOGOIntersectionHzDistLine1Field.HasValue;
			}
			set
			{
				if (value == false)
				{
					this.cOGOIntersectionHzDistLine1Field = null;
				}
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double COGOIntersectionHzDistLine2
		{
			get
			{
				if (this.cOGOIntersectionHzDistLine2Field.HasValue)
				{
					return this.cOGOIntersectionHzDistLine2Field.Value;
				}
				else
				{
					return 0F;
				}
			}
			set
			{
				this.cOGOIntersectionHzDistLine2Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool COGOIntersectionHzDistLine2Specified
		{
			get
			{
				return this.cOGOIntersectionHzDistLine2Field.HasValue;
			}
			set
			{
				if (value == false)
				{
					this.cOGOIntersectionHzDistLine2Field = null;
				}
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string COGOIntersectionOffsetLine1
		{
			get
			{
				return this.cOGOIntersectionOffsetLine1Field;
			}
			set
			{
				this.cOGOIntersectionOffsetLine1Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string COGOIntersectionOffsetLine2
		{
			get
			{
				return this.cOGOIntersectionOffsetLine2Field;
			}
			set
			{
				this.cOGOIntersectionOffsetLine2Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string COGOIntersectionQuadrantLine1
		{
			get
			{
				return this.cOGOIntersectionQuadrantLine1Field;
			}
			set
			{
				this.cOGOIntersectionQuadrantLine1Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string COGOIntersectionQuadrantLine2
		{
			get
			{
				return this.cOGOIntersectionQuadrantLine2Field;
			}
			set
			{
				this.cOGOIntersectionQuadrantLine2Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string COGOIntersectionMethod
		{
			get
			{
				return this.cOGOIntersectionMethodField;
			}
			set
			{
				this.cOGOIntersectionMethodField = value;
			}
		}
	}
}

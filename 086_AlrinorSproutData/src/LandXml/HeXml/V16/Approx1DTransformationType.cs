using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	[XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
	[Serializable]
	[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.6", IsNullable = true)]
	[DesignerCategory("code")]
	public class Approx1DTransformationType
	{
		private double parAField;

		private double parBField;

		private double parCField;

		private double x0Field;

		private double y0Field;

		private HeightKindType heightKindField;

		[XmlAttribute]
		public double parA
		{
			get
			{
				return parAField;
			}
			set
			{
				parAField = value;
			}
		}

		[XmlAttribute]
		public double parB
		{
			get
			{
				return parBField;
			}
			set
			{
				parBField = value;
			}
		}

		[XmlAttribute]
		public double parC
		{
			get
			{
				return parCField;
			}
			set
			{
				parCField = value;
			}
		}

		[XmlAttribute]
		public double X0
		{
			get
			{
				return x0Field;
			}
			set
			{
				x0Field = value;
			}
		}

		[XmlAttribute]
		public double Y0
		{
			get
			{
				return y0Field;
			}
			set
			{
				y0Field = value;
			}
		}

		[XmlAttribute]
		public HeightKindType heightKind
		{
			get
			{
				return heightKindField;
			}
			set
			{
				heightKindField = value;
			}
		}

		private double pnt1OrigXField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double pnt1OrigX {
		    get {
		        return this.pnt1OrigXField;
		    }
		    set {
		        this.pnt1OrigXField = value;
		    }
		}

		private double pnt1OrigYField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double pnt1OrigY {
		    get {
		        return this.pnt1OrigYField;
		    }
		    set {
		        this.pnt1OrigYField = value;
		    }
		}

		private double parArefField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double parAref {
		    get {
		        return this.parArefField;
		    }
		    set {
		        this.parArefField = value;
		    }
		}

		private double parTxField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double parTx {
		    get {
		        return this.parTxField;
		    }
		    set {
		        this.parTxField = value;
		    }
		}

		private double parTyField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double parTy {
		    get {
		        return this.parTyField;
		    }
		    set {
		        this.parTyField = value;
		    }
		}
	}
}

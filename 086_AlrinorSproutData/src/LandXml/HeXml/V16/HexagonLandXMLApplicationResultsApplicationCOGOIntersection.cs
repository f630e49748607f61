using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
	/// <remarks />
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	public class HexagonLandXMLApplicationResultsApplicationCOGOIntersection : COGOCommon
	{
		private string cOGOIntersectionPoint1IDField;

		private string cOGOIntersectionPoint2IDField;

		private string cOGOIntersectionPoint3IDField;

		private string cOGOIntersectionPoint4IDField;

		private double cOGOIntersectionDirectionLine1Field;

		private bool cOGOIntersectionDirectionLine1FieldSpecified;

		private double cOGOIntersectionDirectionLine2Field;

		private bool cOGOIntersectionDirectionLine2FieldSpecified;

		private double cOGOIntersectionHzDistLine1Field;

		private bool cOGOIntersectionHzDistLine1FieldSpecified;

		private double cOGOIntersectionHzDistLine2Field;

		private bool cOGOIntersectionHzDistLine2FieldSpecified;

		private string cOGOIntersectionOffsetLine1Field;

		private string cOGOIntersectionOffsetLine2Field;

		private string cOGOIntersectionQuadrantLine1Field;

		private string cOGOIntersectionQuadrantLine2Field;

		private string cOGOIntersectionMethodField;

		/// <remarks />
		[XmlAttribute]
		public string COGOIntersectionPoint1ID
		{
			get
			{
				return cOGOIntersectionPoint1IDField;
			}
			set
			{
				cOGOIntersectionPoint1IDField = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public string COGOIntersectionPoint2ID
		{
			get
			{
				return cOGOIntersectionPoint2IDField;
			}
			set
			{
				cOGOIntersectionPoint2IDField = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public string COGOIntersectionPoint3ID
		{
			get
			{
				return cOGOIntersectionPoint3IDField;
			}
			set
			{
				cOGOIntersectionPoint3IDField = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public string COGOIntersectionPoint4ID
		{
			get
			{
				return cOGOIntersectionPoint4IDField;
			}
			set
			{
				cOGOIntersectionPoint4IDField = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double COGOIntersectionDirectionLine1
		{
			get
			{
				return cOGOIntersectionDirectionLine1Field;
			}
			set
			{
				cOGOIntersectionDirectionLine1Field = value;
			}
		}

		/// <remarks />
		[XmlIgnore]
		public bool COGOIntersectionDirectionLine1Specified
		{
			get
			{
				return cOGOIntersectionDirectionLine1FieldSpecified;
			}
			set
			{
				cOGOIntersectionDirectionLine1FieldSpecified = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double COGOIntersectionDirectionLine2
		{
			get
			{
				return cOGOIntersectionDirectionLine2Field;
			}
			set
			{
				cOGOIntersectionDirectionLine2Field = value;
			}
		}

		/// <remarks />
		[XmlIgnore]
		public bool COGOIntersectionDirectionLine2Specified
		{
			get
			{
				return cOGOIntersectionDirectionLine2FieldSpecified;
			}
			set
			{
				cOGOIntersectionDirectionLine2FieldSpecified = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double COGOIntersectionHzDistLine1
		{
			get
			{
				return cOGOIntersectionHzDistLine1Field;
			}
			set
			{
				cOGOIntersectionHzDistLine1Field = value;
			}
		}

		/// <remarks />
		[XmlIgnore]
		public bool COGOIntersectionHzDistLine1Specified
		{
			get
			{
				return cOGOIntersectionHzDistLine1FieldSpecified;
			}
			set
			{
				cOGOIntersectionHzDistLine1FieldSpecified = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public double COGOIntersectionHzDistLine2
		{
			get
			{
				return cOGOIntersectionHzDistLine2Field;
			}
			set
			{
				cOGOIntersectionHzDistLine2Field = value;
			}
		}

		/// <remarks />
		[XmlIgnore]
		public bool COGOIntersectionHzDistLine2Specified
		{
			get
			{
				return cOGOIntersectionHzDistLine2FieldSpecified;
			}
			set
			{
				cOGOIntersectionHzDistLine2FieldSpecified = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public string COGOIntersectionOffsetLine1
		{
			get
			{
				return cOGOIntersectionOffsetLine1Field;
			}
			set
			{
				cOGOIntersectionOffsetLine1Field = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public string COGOIntersectionOffsetLine2
		{
			get
			{
				return cOGOIntersectionOffsetLine2Field;
			}
			set
			{
				cOGOIntersectionOffsetLine2Field = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public string COGOIntersectionQuadrantLine1
		{
			get
			{
				return cOGOIntersectionQuadrantLine1Field;
			}
			set
			{
				cOGOIntersectionQuadrantLine1Field = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public string COGOIntersectionQuadrantLine2
		{
			get
			{
				return cOGOIntersectionQuadrantLine2Field;
			}
			set
			{
				cOGOIntersectionQuadrantLine2Field = value;
			}
		}

		/// <remarks />
		[XmlAttribute]
		public string COGOIntersectionMethod
		{
			get
			{
				return cOGOIntersectionMethodField;
			}
			set
			{
				cOGOIntersectionMethodField = value;
			}
		}
	}
}

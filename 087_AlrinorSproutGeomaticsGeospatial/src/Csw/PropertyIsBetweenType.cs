using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
	/// <remarks />
	[GeneratedCode("System.Xml", "4.7.2102.0")]
	[Serializable]
	[XmlType(Namespace = "http://www.opengis.net/ogc")]
	[DesignerCategory("code")]
	public class PropertyIsBetweenType : ComparisonOpsType
	{

		private ExpressionType expressionField;

		private LowerBoundaryType lowerBoundaryField;

		private UpperBoundaryType upperBoundaryField;

		/// <remarks />
		public ExpressionType expression
		{
			get
			{
				return expressionField;
			}
			set
			{
				expressionField = value;
			}
		}

		/// <remarks />
		public LowerBoundaryType LowerBoundary
		{
			get
			{
				return lowerBoundaryField;
			}
			set
			{
				lowerBoundaryField = value;
			}
		}

		/// <remarks />
		public UpperBoundaryType UpperBoundary
		{
			get
			{
				return upperBoundaryField;
			}
			set
			{
				upperBoundaryField = value;
			}
		}
	}
}

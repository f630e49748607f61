namespace Alrinor.Sprout.Data.InframodelXml.V301
{
	[System.Serializable()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
	public class Curve2
	{
		private Curve curveField;

		public Curve2()
		{
			this.curveField = new Curve();
		}

		public Curve Curve
		{
			get
			{
				return this.curveField;
			}
			set
			{
				this.curveField = value;
			}
		}

		public bool CurveSpecified
		{
			get
			{
				return !Equals(this.curveField, null);
			}
		}
	}
}

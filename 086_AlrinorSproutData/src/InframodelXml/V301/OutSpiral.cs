namespace Alrinor.Sprout.Data.InframodelXml.V301
{
	[System.Serializable()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
	public class OutSpiral
	{

		private Spiral spiralField;

		public OutSpiral()
		{
			this.spiralField = new Spiral();
		}

		public Spiral Spiral
		{
			get
			{
				return this.spiralField;
			}
			set
			{
				this.spiralField = value;
			}
		}

		public bool SpiralSpecified
		{
			get
			{
				return !object.Equals(this.spiralField, null);
			}
		}
	}
}

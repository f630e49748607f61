/*
 * Wraps a StyleRule so that its Style is written as nested content through a StyleSerializable
 * created on first access. The component's ShouldSerializeStyle decides whether the style appears.
 */
using System.ComponentModel;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.XmlSerialization.Current
{
    class StyleRuleSerializable : Serializable<StyleRule>
	{
		StyleSerializable styleSerializable;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public StyleSerializable Style
		{
			get
			{
				if (styleSerializable == null)
				{
					// One instance is kept, so reading and writing both go through the same
					// wrapped Style.
					styleSerializable = new StyleSerializable(this.Component.Style);
				}

				return styleSerializable;
			}
		}

		public StyleRuleSerializable(StyleRule styleRule)
			: base(styleRule)
		{
		}

		public StyleRuleSerializable()
			: this(new StyleRule())
		{
		}

        internal bool ShouldSerializeStyle()
        {
            return this.Component.ShouldSerializeStyle();
        }
	}
}

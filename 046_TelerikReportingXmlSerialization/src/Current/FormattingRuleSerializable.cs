/*
 * Serializes a formatting rule, exposing its Style through a StyleSerializable created on first
 * access around the rule's own Style, so style content is read and written in place. Whether it is
 * written at all is decided by the rule's ShouldSerializeStyle.
 */
namespace Telerik.Reporting.XmlSerialization.Current
{
	using System.ComponentModel;
	using Telerik.Reporting.Drawing;

	internal class FormattingRuleSerializable : Serializable<FormattingRule>
	{
		private StyleSerializable styleSerializable;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public StyleSerializable Style
		{
			get
			{
				if (this.styleSerializable == null)
				{
					this.styleSerializable = new StyleSerializable(this.Component.Style);
				}
				return this.styleSerializable;
			}
		}
		internal bool ShouldSerializeStyle()
		{
			return this.Component.ShouldSerializeStyle();
		}
		
		public FormattingRuleSerializable(FormattingRule formattingRule)
			:base(formattingRule)
        {
        }

        public FormattingRuleSerializable()
			: this(new FormattingRule())
        {
        }
	}
}

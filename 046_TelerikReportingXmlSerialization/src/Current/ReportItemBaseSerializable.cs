/*
 * Generic wrapper for any report item that has a parameterless constructor. It exposes the item's
 * Style as nested content through a StyleSerializable created on first access, while the component
 * decides whether the style is written.
 */
using System.ComponentModel;
using Telerik.Reporting.Xml;

namespace Telerik.Reporting.XmlSerialization.Current
{
    class ReportItemBaseSerializable<T> : Serializable<T>
        where T : ReportItemBase, new()
    {
		StyleSerializable style;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public StyleSerializable Style
		{
			get
			{
				if (this.style == null)
				{
					this.style = new StyleSerializable(this.Component.Style);
				}
				return this.style;
			}
		}

		internal bool ShouldSerializeStyle()
		{
			return this.Component.ShouldSerializeStyle();
		}

		private void ResetStyle()
		{
			this.Component.ResetStyle();
		}

        public ReportItemBaseSerializable(T reportItemBase)
            : base(reportItemBase)
        {
        }

        /// <summary>
        /// new T() gives the blank item that deserialization fills in.
        /// </summary>
        public ReportItemBaseSerializable()
            : this(new T())
        {
        }
    }
}

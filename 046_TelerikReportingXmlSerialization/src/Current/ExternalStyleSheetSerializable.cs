/*
 * Serializes an ExternalStyleSheet as Kind, taken from its ResourceKind, and Path, taken from its
 * Name. Both properties read and write the wrapped component directly.
 */
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.XmlSerialization.Current
{
	class ExternalStyleSheetSerializable : Serializable<ExternalStyleSheet>
	{
		public ResourceKind Kind
		{
			get { return Component.ResourceKind; }
			set { Component.ResourceKind = value; }
		}

		public string Path
		{
			get { return Component.Name; }
			set { Component.Name = value; }
		}

		public ExternalStyleSheetSerializable() : this(new ExternalStyleSheet())
		{
		}

		public ExternalStyleSheetSerializable(ExternalStyleSheet ess)
			: base(ess)
		{
		}
	}
}

/*
 * The parameterless constructor empties the new book's Reports so that only reports read from the
 * document end up in it. Properties for which IsExternalProperty<ReportBook> holds on their
 * declaring type are skipped.
 */
namespace Telerik.Reporting.XmlSerialization.Current
{
	using System;
	using System.ComponentModel;
	using Telerik.Reporting;

	internal class ReportBookSerializable<TReportBook> : Serializable<TReportBook> where TReportBook : ReportBook, new()
	{
		public ReportBookSerializable(TReportBook reportBook)
			: base(reportBook)
		{
		}

		public ReportBookSerializable()
            : base(Activator.CreateInstance<TReportBook>())
		{
			this.Component.Reports.Clear();
		}

		protected override bool IsSerializableProperty(PropertyDescriptor desc)
		{
			if (IsExternalProperty<ReportBook>(desc.ComponentType))
				return false;
			return base.IsSerializableProperty(desc);
		}
	}
}

/*
 * Wraps one template file path together with its owning options view model and derives the display
 * name from the path.
 */
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{

	using System;
	using System.IO;

	internal sealed partial class TemplateExportViewModel : IEquatable<TemplateExportViewModel>
	{
		#region properties
		public string DisplayName
		{
			get { return Path.GetFileName(this.FileName); }
		}
		public bool FileExists
		{
			get { return File.Exists(this.FileName); }
		}
		public string FileName { get; private set; }
		public TemplateExportOptionsViewModel Owner { get; private set; }
		
        #endregion

		public bool Equals(TemplateExportViewModel other)
		{
			if (other == null)
			{
				return false;
			}

			// Ordinal, case-sensitive comparison, so paths that differ only in letter case count
			// as different entries.
			return string.Equals(this.FileName, other.FileName);
		}
	}
}

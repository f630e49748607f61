namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
	/// <summary>
	/// The constructor of a template list entry: the template file and the options it belongs to.
	/// </summary>
	internal sealed partial class TemplateExportViewModel
	{
		public TemplateExportViewModel(string fileName, TemplateExportOptionsViewModel owner)
		{
			this.FileName = fileName;
			this.Owner = owner;
		}
	}
}

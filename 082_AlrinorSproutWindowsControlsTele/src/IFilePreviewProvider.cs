namespace Alrinor.Sprout.Windows.Controls.Telerik
{
	using System.Windows;

	/// <summary>
	///     Provider to create a control for file previews, when the fileselection or filedialog requests
	///     it. This main use case is make previews of special file types easier.
	///     The <see cref="Priority" /> can be used to specify how high this previewprovider is ranked, if more than one is
	///     registered.
	///     Useful if this preview feature is used inside a scenario that already can handle these special files.
	/// </summary>
	public interface IFilePreviewProvider
	{
		/// <summary>
		/// Higher priority ranks above other providers that support the same extension.
		/// </summary>
		int Priority { get; }

		string[] SupportedExtensions { get; }

		/// <summary>
		/// Returns false when no preview can be made for the file.
		/// </summary>
		bool TryCreatePreview(string fileName, Size preferredSize, out DependencyObject view, out object viewModel);
	}
}

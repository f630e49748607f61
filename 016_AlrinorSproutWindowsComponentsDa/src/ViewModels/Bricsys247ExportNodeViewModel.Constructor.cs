using System;
using System.IO;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
  /// <summary>
  /// The constructor of the Bricsys 24/7 export destination: the export is written into a
  /// per-instance temporary folder, uploaded, and a dated copy is kept under the documents path.
  /// </summary>
  public partial class Bricsys247ExportNodeViewModel
  {
    private readonly IDocumentContext documentContext;
    private readonly string instancePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    private readonly string outfolder = Path.Combine(Product.Folders.DefaultDocumentPath, "Bricsys247", "Exports");

    public Bricsys247ExportNodeViewModel(IDocumentContext documentContext, IBricsys247Client bricsys247Client)
      : base(bricsys247Client)
    {
      this.documentContext = documentContext ?? throw new ArgumentNullException(nameof(documentContext));
    }
  }
}

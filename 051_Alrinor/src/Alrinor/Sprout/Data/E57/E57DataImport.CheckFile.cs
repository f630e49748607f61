using System.IO;
using System.Linq;

namespace Alrinor.Sprout.Data.E57
{
  internal sealed partial class E57DataImport
  {
    /// <summary>
    /// A file is supported when its extension is one of <see cref="SupportedFileTypes"/>; an existing file gets its details.
    /// </summary>
    public CheckFileResult CheckFile(string fullPath)
    {
      bool supported = this.SupportedFileTypes.Any(t => t.ContainsExtension(Path.GetExtension(fullPath)));
      return new CheckFileResult(this, name, supported) { FileDetails = File.Exists(fullPath) ? GetDetails(fullPath) : null };
    }
  }
}

namespace Alrinor.Sprout.Data.Lgo
{
  sealed partial class LgoDataImport
  {
    /// <summary>
    /// A file is supported when its name matches one of the LGO database names.
    /// </summary>
    public CheckFileResult CheckFile(string fullPath)
    {
      return new CheckFileResult(this, name, supportedFileTypes[0].IsMatch(fullPath));
    }
  }
}

/*
 * Wraps a coding entry for display, either holding a CodeInfo whose Code becomes the name, or only
 * a fixed name such as the shared NoCode placeholder; HasCode tells which.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  using Caliburn.Micro;

  using Alrinor.Sprout.Dom.Coding;
  using Alrinor.Sprout.Windows.Components.ViewModels;
  using Alrinor.Sprout.Windows.Components.Contracts;

  public sealed class CodeInfoViewModel
  {
    public static readonly CodeInfoViewModel NoCode = new CodeInfoViewModel(StringTable.NoCode);

    private string name;

    public CodeInfoViewModel(CodeInfo codeInfo)
    {
      this.CodeInfo = codeInfo;
    }

    public CodeInfoViewModel(string name)
    {
      this.name = name;
    }

    public bool HasCode { get { return this.CodeInfo != null; } }

    public CodeInfo CodeInfo { get; private set; }

    public IDomainItemViewModel Code { get; private set; }

    public IDomainItemViewModel CodeGroup { get; private set; }

    /// <summary>
    /// Name and ToString prefer CodeInfo.Code whenever a CodeInfo is set, so the stored name only
    /// shows when CodeInfo is null.
    /// </summary>
    public string Name { get { return this.CodeInfo != null ? this.CodeInfo.Code : this.name; } private set { this.name = value; } }

    public override string ToString()
    {
      return this.CodeInfo != null ? this.CodeInfo.Code : this.name;
    }
  }
}

namespace Alrinor.Sprout.Windows.Components.Data
{
  using Alrinor.Sprout.Windows.Components.Data.ViewModels;

  /// <summary>
  /// One importer detail: the key and value as the importer wrote them, and their labels where the tables above know them.
  /// </summary>
  public sealed partial class FileDetail
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FileDetail"/> class from an importer's detail key and value.
    /// </summary>
    public FileDetail(string key, string value)
      : this()
    {
      this.originalKey = key;
      this.originalValue = value;
      this.automationId = key;
      this.key = key != null && FileDetailKeys.TryGetValue(key, out var label) ? label : key;
      this.value = FileDetailValues.TryGetValue(value ?? FileViewModel.NullResourceKey, out var text) ? text : value;
    }
  }
}

/*
 * Declares one read-only flag that import option view models expose.
 */
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
  public interface IDataImportOptionViewModel
  {
    bool CanShowGeneralImportOptions { get; }
  }
}

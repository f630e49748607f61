/*
 * Tab item contract exposing read-only IsEditable and IsLicenseAvailable flags.
 */
namespace Alrinor.Sprout.ComponentModel.ViewModels;

public interface ITabItemViewModel
{
    bool IsEditable { get; }
    bool IsLicenseAvailable { get; }
}

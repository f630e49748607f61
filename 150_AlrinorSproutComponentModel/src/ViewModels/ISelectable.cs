/*
 * Contract exposing a readable and writable IsSelected flag.
 */
namespace Alrinor.Sprout.ComponentModel.ViewModels;

public interface ISelectable
{
    bool IsSelected { get; set; }
}

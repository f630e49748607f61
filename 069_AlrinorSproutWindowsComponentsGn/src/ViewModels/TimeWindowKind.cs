/*
 * Marks a time window as inclusion or exclusion; Inclusion is the default.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    public enum TimeWindowKind
    {
        Inclusion,
        Exclusion
    }
}

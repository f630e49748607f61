namespace Alrinor.Sprout.Model.Windows;

/// <summary>
/// Defines an object that aggregates a domain ViewModel.
/// </summary>
public interface IAggregatedDomainViewModel
{
    /// <summary>
    /// Gets the aggregated domain ViewModel.
    /// </summary>
    DomainViewModelBase DomainViewModel { get; }
}

using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Model.Windows;

/// <summary>
/// Defines a container holding a domain ViewModel value.
/// </summary>
public interface IDomainViewModelContainer
{
    /// <summary>
    /// Gets the contained value.
    /// </summary>
    IMetadataProvider Value { get; }
}

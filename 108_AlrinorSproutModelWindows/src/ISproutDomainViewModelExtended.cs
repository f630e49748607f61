namespace Alrinor.Sprout.Model.Windows;

/// <summary>
/// Defines an extended <see cref="ISproutDomainViewModel" /> interface that allows restoring
/// dirty flags on committed ViewModels that have participated in multiple boxing.
/// Extended interface is used internally and not exposed externally.
/// </summary>
internal interface ISproutDomainViewModelExtended : ISproutDomainViewModel
{
    /// <summary>
    /// Finalizes committed dirty states across multiple boxes.
    /// </summary>
    void FinalizeBoxing();

    /// <summary>
    /// Finalizes the commit.
    /// </summary>
    /// <param name="target">The target.</param>
    void FinalizeCommitting(IDomainObject? target);
}

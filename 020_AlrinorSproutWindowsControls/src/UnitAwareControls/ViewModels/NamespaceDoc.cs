namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls.ViewModels
{
    /// <summary>
    ///     NamespaceDoc exist only so that the summary tags in the class can
    ///     be used for namespace summary reporting in the Sandcastle tool chain.
    /// </summary>
    /// <remarks>
    ///     For doc features:
    ///         Applying a summary documentation tag to any member declaration i.e. a field, property, or method
    ///         will apply content to the API reference.
    ///
    ///         Using the include documentation tag and the C# string verbatim escape character ('@'), a file located
    ///         relative from the project root in the documentation folder can be applied for expanded documentation.
    ///         This should be used where extended documentation of APIs is needed.
    /// </remarks>
    internal class NamespaceDoc
    {
    }
}

namespace Alrinor.Sprout.Windows.Controls
{
    /// <summary>
    /// The DocumentationOnlyXmlResourceUtility to create the summary page for the namespace Windows.
    /// <para>Just to ensure that no partial classes of the namespace are deleted, we implement a helper class.</para>
    /// </summary>
    /// <remarks>
    /// Alrinor.Sprout.Windows.Controls contains all useful and needed controls and attached properties in order to embed controls of the Sprout Library into the own application.
    /// <para>So this assembly can be used in any application based on WPF.</para>
    /// <para>MVVM-Design strongly supported, e.g. ListBox – AlphaChooser, ListControl</para>
    /// </remarks>
    internal class NamespaceDoc
    {
    }
}

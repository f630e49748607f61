using System.Windows;


namespace Alrinor.Sprout.Windows.Adjustment
{   
    // NOTE: internal so that it doesn't show up the documentation.
    internal class NamespaceDoc
    {
    }
}

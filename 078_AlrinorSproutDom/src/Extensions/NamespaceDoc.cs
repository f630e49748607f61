#if GNU294139_Headers
namespace Alrinor.Sprout.Dom.Extensions
{
    /// <summary>
    /// Extension methods which <b>do not</b> have a strong dependency to the WinForms UI.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    [System.CodeDom.Compiler.GeneratedCode("Sprout Header Generator.", "1.0.0.0")]
    class NamespaceDoc
    {
    }
}
#endif


namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    /// <summary>
    /// NamespaceDoc
    /// </summary>
    class NamespaceDoc
    {
    }
}

using Alrinor.Sprout.Dom.Persistence.KeyValue.Entities;

namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    /// <summary>
    /// NamespaceDoc
    /// </summary>
    class NamespaceDoc
    {
    }
}

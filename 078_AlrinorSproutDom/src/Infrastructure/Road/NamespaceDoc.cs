/// <summary>
/// 
/// This namespace contains Microstation references.
/// 
/// </summary>
namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// Exists only to carry the namespace summary; holds no members.
    /// </summary>
    class NamespaceDoc
    {
    }
}

namespace Alrinor.Sprout.Data.Oda
{
    /// <summary>
    /// Namespace documentation class exists simply to house namespace comment.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}

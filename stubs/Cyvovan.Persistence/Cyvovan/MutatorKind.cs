// Stand-in for the Cyvovan kinds of table mutator.
namespace Cyvovan
{
    public enum MutatorKind
    {
        Default,

        /// <summary>Sends the changes in chunks.</summary>
        Chunked
    }
}

// Stand-in for the Cyvovan table-mutator settings. The stand-in's mutators write each flush in one piece,
// so the settings are kept and change nothing.
namespace Cyvovan
{
    public sealed class MutatorSpec
    {
        public MutatorSpec(MutatorKind kind)
        {
            this.Kind = kind;
        }

        public MutatorKind Kind { get; }

        public bool Queued { get; set; }

        public int MaxChunkSize { get; set; }

        public bool FlushEachChunk { get; set; }

        public int Capacity { get; set; }
    }
}

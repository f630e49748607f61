// Stand-in for a Cyvovan cell: one key and its value.
namespace Cyvovan
{
    public sealed class Cell
    {
        public Cell()
        {
        }

        public Cell(Key key, byte[] value)
        {
            this.Key = key;
            this.Value = value;
        }

        public Key Key { get; set; }

        public byte[] Value { get; set; }
    }
}

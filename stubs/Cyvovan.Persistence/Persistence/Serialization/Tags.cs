// Stand-in for the Cyvovan.Persistence wire format: the tag byte in front of each serialized value.
namespace Cyvovan.Persistence.Serialization
{
    internal enum Tags : byte
    {
        Null,
        Custom,
        Primitive,
        Enum,
        Bytes,
        Guid,
        Array,
        Object,
        Dictionary,
        Reference,
        MultiArray
    }
}

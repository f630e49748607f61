using System;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// An object that ObjectWriter writes and ObjectReader reads back through its schema GUID
    /// and a constructor taking an ObjectReader.
    /// </summary>
    public interface IBinarySerializable
    {
        Guid BinarySchema { get; }
        void WriteToStream(ObjectWriter writer);
    }
}

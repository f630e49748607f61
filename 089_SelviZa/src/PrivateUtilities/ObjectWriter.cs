using System.IO;
using System.Text;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Class to write a serializable object to storage. 
    /// </summary>
    public class ObjectWriter : BinaryWriter
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ObjectWriter(Stream input)
            : base(input)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ObjectWriter(Stream input, Encoding encoding)
            : base(input, encoding)
        {
        }

        /// <summary>
        /// Write out a serialized object.
        /// </summary>
        /// <param name="bs">The object to write.</param>
        public void WriteObject(IBinarySerializable bs)
        {
            // Every object begins with the 16 bytes of its schema GUID, which ObjectReader reads
            // to choose the type to build.
            Write(bs.BinarySchema.ToByteArray(), 0, 16);
            // The payload has no length prefix, so the reader has to consume exactly what
            // WriteToStream wrote.
            bs.WriteToStream(this);
        }
        #endregion
    }
}

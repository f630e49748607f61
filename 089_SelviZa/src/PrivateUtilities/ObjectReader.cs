using System;
using System.IO;
using System.Text;
using System.Reflection;
using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Class to read a serializable object from storage. 
    /// </summary>
    public class ObjectReader : BinaryReader
    {
        #region Data Members

        /// <summary>
        /// Array of classes to look for constructors in. 
        /// </summary>
        private static readonly Type[] _ReaderArray = new Type[] { typeof(ObjectReader) };

        /// <summary>
        /// Schemas available for look up.
        /// </summary>
        IBinarySchemas _Schemas;

        /// <summary>
        /// Parameters to pass to the constructor of the serializable object.
        /// </summary>
        private object[] _ConstructorParameters;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ObjectReader(Stream input)
            : this(input, (IBinarySchemas)null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ObjectReader(Stream input, Encoding encoding)
            : this(input, encoding, null)
        {
        }

        /// <summary>
        /// The 16 bytes used to identify a serializable schema.
        /// </summary>
        private Byte[] _SchemaGuid = new Byte[16];

        /// <summary>
        /// Main constructor.
        /// </summary>
        /// <param name="input">The stream to read from.</param>
        /// <param name="schemas">The schemas used to look up serializable types.</param>
        public ObjectReader(Stream input, IBinarySchemas schemas)
            : base(input)
        {
            _Schemas = schemas;
            // The same array is passed to every constructor call, so each deserialized object is
            // built with this reader as its one argument.
            _ConstructorParameters = new object[] { this };
        }

        /// <summary>
        /// Auxiliary constructor.
        /// </summary>
        /// <param name="input">The stream to read from.</param>
        /// <param name="encoding">The character encoding to use.</param>
        /// <param name="schemas">The schemas used to look up serializable types.</param>
        public ObjectReader(Stream input, Encoding encoding, IBinarySchemas schemas)
            : base(input, encoding)
        {
            _Schemas = schemas;
            _ConstructorParameters = new object[] { this };
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads an object from the input stream.
        /// </summary>
        /// <returns>The deserialized object.</returns>
        public IBinarySerializable ReadObject()
        {
            ConstructorInfo ctor;
            Type classInfo;

            // Identify the class
            int read = 0, count;
            while (read < 16 && (count = Read(_SchemaGuid, read, 16 - read)) > 0)
                read += count;
            if (read < 16)
                throw new EndOfStreamException();

            // The bytes must be in the same order that Guid.ToByteArray produced them in
            // ObjectWriter.
            Guid schemaId = new Guid(_SchemaGuid);
            // When the reader was made without schemas, _Schemas is null and this throws
            // NullReferenceException.
            classInfo = _Schemas.getType(schemaId);
            if (classInfo == null)
                throw SyroNo<IOException>.ConstructFromResource(StringTable.NoTypeForSchema, schemaId.ToString());
			
            // Find the ctor for the class
            ctor = classInfo.GetConstructor(_ReaderArray);

            // Any serializable type read back must have a public constructor that takes a single
            // ObjectReader.
            if (ctor == null)
                throw SyroNo<IOException>.ConstructFromResource(StringTable.NoCtorForDeserialize, classInfo.FullName);
			
            // Create an instance of the class we want to create
            return (IBinarySerializable)ctor.Invoke(_ConstructorParameters);
        }

        #endregion
    }
}

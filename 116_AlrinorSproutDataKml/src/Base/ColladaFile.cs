namespace Alrinor.Sprout.Data.Kml.Base
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// This class defines methods for saving and loading Collada data.
    /// </summary>
    public abstract class ColladaFile
    {
        #region Public Methods

        /// <summary>
        /// Reads in the specified type from the specified filename.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>An object.</returns>
        public static object Load(string fileName)
        {
            object result;

            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(Properties.Resources.NullArgumentMessageFormat);
            }

            // FileMode.Open requires the file to exist, so a missing path throws here rather than
            // yielding an empty result.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // The stream is disposed when this block exits, so deserialization must finish
                // inside it.
                result = Load(fs);
            }

            return result;
        }

        /// <summary>
        /// Reads in the specified type a Stream.
        /// </summary>
        /// <param name="stream">Stream to read data from.</param>
        /// <returns>An object.</returns>
        public static object Load(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(Properties.Resources.NullStreamMessageFormat);
            }

            // The reader is left undisposed, so the caller's stream stays open after loading; the
            // caller owns its lifetime.
            StreamReader reader = new StreamReader(stream);
            // Always deserializes as the stored Collada root type; the result must be cast by the
            // caller.
            XmlSerializer serializer = new XmlSerializer(typeof(Alrinor.Sprout.Data.Kml.Stored.Collada));

            object deserialized = serializer.Deserialize(reader);
            return deserialized;
        }

        /// <summary>
        /// Saves raw Collada data to the specified filename.
        /// </summary>
        /// <param name="rawCollada">Raw Collada data.</param>
        /// <param name="fileName">Name of the file.</param>
        public static void Save(object rawCollada, string fileName)
        {
            if (rawCollada == null)
            {
                throw new ArgumentNullException(Properties.Resources.NullArgumentMessageFormat);
            }

            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(Properties.Resources.NullArgumentMessageFormat);
            }

            // FileMode.Create truncates any existing file; FileShare.Read lets other readers open
            // it while writing.
            using (FileStream fs = (FileStream)File.Open(fileName, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                Save(rawCollada, fs);
            }
        }

        /// <summary>
        ///  Saves the specified rawCollada object to a stream.
        /// </summary>
        /// <param name="rawCollada">Raw Collada data.</param>
        /// <param name="stream">Stream to write specified object to.</param>
        public static void Save(object rawCollada, Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(Properties.Resources.NullStreamMessageFormat);
            }

            if (rawCollada == null)
            {
                throw new ArgumentNullException(Properties.Resources.NullArgumentMessageFormat);
            }

            var xsz = new XmlSerializer(typeof(Alrinor.Sprout.Data.Kml.Stored.Collada));
            // The writer is never flushed or closed here, so buffered output reaches the stream
            // only when the caller's stream or the writer is closed.
            XmlTextWriter textWriter = new XmlTextWriter(stream, System.Text.Encoding.UTF8);
            textWriter.Formatting = Formatting.Indented;
            // Throws if rawCollada is not the stored Collada type, since the serializer was built
            // for that type only.
            xsz.Serialize(textWriter, rawCollada);
        }

        #endregion Public Methods
    }
}

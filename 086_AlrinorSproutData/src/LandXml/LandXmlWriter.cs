/*
 * Wraps another XmlWriter and passes every overridden member straight to it, so the output, the
 * reported WriteState and prefix lookups all come from the wrapped writer. The only added
 * behaviour is a flush on dispose.
 */
using System;
using System.Xml;

namespace Alrinor.Sprout.Data.LandXml
{
    /// <summary>
    /// The writer that LandXmlFile.Save serializes a LandXML root through: it hands every node on to the wrapped
    /// (indented) writer, and flushes it when disposed (the caller disposes the wrapped writer).
    /// </summary>
    internal sealed class LandXmlWriter : XmlWriter
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards.
        /// </summary>
        private readonly XmlWriter inner;

        public LandXmlWriter(XmlWriter inner)
        {
            // A null argument fails here, at construction, instead of as a NullReferenceException
            // on the first write.
            this.inner = inner ?? throw new ArgumentNullException(nameof(inner));
        }

        /// <summary>
        /// Because the wrapped writer's state is returned, callers that check WriteState see what
        /// was really written, not a separate state kept by this class.
        /// </summary>
        public override WriteState WriteState => inner.WriteState;

        public override void Flush() => inner.Flush();

        public override string LookupPrefix(string ns) => inner.LookupPrefix(ns);

        public override void WriteBase64(byte[] buffer, int index, int count) => inner.WriteBase64(buffer, index, count);

        public override void WriteCData(string text) => inner.WriteCData(text);

        public override void WriteCharEntity(char ch) => inner.WriteCharEntity(ch);

        public override void WriteChars(char[] buffer, int index, int count) => inner.WriteChars(buffer, index, count);

        public override void WriteComment(string text) => inner.WriteComment(text);

        public override void WriteDocType(string name, string pubid, string sysid, string subset) => inner.WriteDocType(name, pubid, sysid, subset);

        public override void WriteEndAttribute() => inner.WriteEndAttribute();

        public override void WriteEndDocument() => inner.WriteEndDocument();

        public override void WriteEndElement() => inner.WriteEndElement();

        public override void WriteEntityRef(string name) => inner.WriteEntityRef(name);

        public override void WriteFullEndElement() => inner.WriteFullEndElement();

        public override void WriteProcessingInstruction(string name, string text) => inner.WriteProcessingInstruction(name, text);

        public override void WriteRaw(char[] buffer, int index, int count) => inner.WriteRaw(buffer, index, count);

        public override void WriteRaw(string data) => inner.WriteRaw(data);

        public override void WriteStartAttribute(string prefix, string localName, string ns) => inner.WriteStartAttribute(prefix, localName, ns);

        public override void WriteStartDocument() => inner.WriteStartDocument();

        public override void WriteStartDocument(bool standalone) => inner.WriteStartDocument(standalone);

        public override void WriteStartElement(string prefix, string localName, string ns) => inner.WriteStartElement(prefix, localName, ns);

        public override void WriteString(string text) => inner.WriteString(text);

        public override void WriteSurrogateCharEntity(char lowChar, char highChar) => inner.WriteSurrogateCharEntity(lowChar, highChar);

        public override void WriteWhitespace(string ws) => inner.WriteWhitespace(ws);

        /// <summary>
        /// Disposing only flushes the wrapped writer. It is neither closed nor disposed here, so it
        /// stays usable afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Skipped when called from a finalizer (disposing is false), since the wrapped
                // writer may already have been finalized by then.
                inner.Flush();
            }

            base.Dispose(disposing);
        }
    }
}

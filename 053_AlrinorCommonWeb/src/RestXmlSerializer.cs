/*
 * Wraps two XmlSerializer instances bound to one XML namespace: one writes request objects to a
 * stream and the other reads response objects back. Either may be absent if its type was null, and
 * CanSerialize and CanDeserialize report which ones exist.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace Alrinor.Common.Web
{
    public class RestXmlSerializer : IRestSerialize
    {
        private readonly XmlSerializer m_ser;
        private readonly XmlSerializer m_deser;

        /// <summary>
        /// A null type leaves the matching serializer null; strNamespace becomes the default
        /// namespace for both serializers.
        /// </summary>
        public RestXmlSerializer(string strNamespace, Type requestType, Type responseType)
        {
            if (requestType != null)
                m_ser = new XmlSerializer(requestType, strNamespace);
            if (responseType != null)
                m_deser = new XmlSerializer(responseType, strNamespace);
        }

        public bool CanSerialize()
        {
            return (m_ser != null);
        }

        public bool CanDeserialize()
        {
            return (m_deser != null);
        }

        public object DeserializeStreamToObject(Stream stream)
        {
            try
            {
                return m_deser.Deserialize(stream);
            }
            catch (Exception ex)
            {
                // On failure the stream is rewound, decoded as UTF-8 for the log, and the
                // exception is rethrown. This path needs a stream that supports Length and Seek.
                var buffer = new byte[stream.Length];

                // jump to the start
                stream.Seek(0, SeekOrigin.Begin);

                // read the buffer
                if (stream.Read(buffer, 0, buffer.Length) > 0)
                {
                    // we have something
                    var tmpString = System.Text.Encoding.UTF8.GetString(buffer);
                    RestClient.m_log.ErrorFormat(
                        "Can not convert the received stream to an object. Stream:\r\n{0}", tmpString);
                }
                else
                    RestClient.m_log.Error(
                        "Can not convert the received stream to an object and stream is no string");

                // rethrow the exception
                throw ex;
            }
        }

        /// <summary>
        /// Returns false without writing when the stream or object is null; otherwise it writes the
        /// XML at the stream's current position.
        /// </summary>
        public bool SerializeObjectToStream(Stream stream, object serializeObj)
        {
            if (stream == null || serializeObj == null)
                return false;

            m_ser.Serialize(stream, serializeObj);

            return true;
        }

    }
}

/*
 * Maps a dc:URI element: its text is the address, and its attributes describe that address.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// An online resource of a catalogue record.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://purl.org/dc/elements/1.1/")]
    public class URI
    {
        /// <summary>
        /// The protocol, name and description attributes each stay null when absent.
        /// </summary>
        [XmlAttribute]
        public string protocol { get; set; }

        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string description { get; set; }

        /// <summary>
        /// Holds the element text, which is the address itself.
        /// </summary>
        [XmlText]
        public string Text { get; set; }
    }
}

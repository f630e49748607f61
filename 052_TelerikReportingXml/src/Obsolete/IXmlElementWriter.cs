using System;
using System.Xml;

namespace Telerik.Reporting.Xml.Obsolete
{
	/// <summary>
	/// Make this instance capable of writing additional elements, not corresponding to properties.
	/// </summary>
	interface IXmlElementWriter
	{
		/// <summary>
		/// Write any runtime generated elements outside of props including them in the stream.
		/// </summary>
		/// <param name="writer">The XmlWriter, must NOT be Closed'd!</param>
		void WriteElements(XmlWriter writer);
		
	}
}

using System;
using System.Linq;
using System.Xml;

namespace Telerik.Reporting.Xml.Obsolete
{
	/// <summary>
	/// Make this instance capable of read additional elements, not corresponding to properties. It should read the whole element, including start and end tags!
	/// </summary>
	interface IXmlElementReader
	{
		/// <summary>
		/// Read an additional element from an XML reader
		/// </summary>
		/// <param name="reader">The reader</param>
		/// <returns>false, if the element must be ignored (i.e. handled as unknown element).</returns>
		bool ReadElement(XmlReader reader);
	}
}

// Stand-in for the reporting engine's chart engine's XML serializer of chart properties (Telerik.Reporting.Charting.Styles.StyleSerializer); only the members the engine parts in
// this repository use.
using System;
using System.ComponentModel;
using System.Xml;

namespace Telerik.Reporting.Charting.Styles
{
    /// <summary>
    /// Writes the public read/write simple properties of a chart part as XML elements and reads them
    /// back into an existing object.
    /// </summary>
    public class StyleSerializer
    {
        public bool ProcessAllProperties { get; set; }

        public XmlElement Serialize(object value, string name)
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement(string.IsNullOrEmpty(name) ? "Chart" : name);
            document.AppendChild(root);
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(value))
            {
                if (!property.IsReadOnly && property.Converter.CanConvertTo(typeof(string)))
                {
                    XmlElement element = document.CreateElement(property.Name);
                    element.InnerText = property.Converter.ConvertToInvariantString(property.GetValue(value)) ?? string.Empty;
                    root.AppendChild(element);
                }
            }

            return root;
        }

        public void LoadXMLString(string xml, object target)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(target);
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                PropertyDescriptor property = properties.Find(node.Name, true);
                if (property != null && !property.IsReadOnly)
                {
                    property.SetValue(target, property.Converter.ConvertFromInvariantString(node.InnerText));
                }
            }
        }
    }
}

/*
 * Holds a name with its culture for XmlSerializer, writing the culture as an attribute and the
 * name as element text.
 */
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.Tps;

public class ReflectorName
{
    private string _culture;

    private string _name;

    [XmlAttribute("culture")]
    public string Culture
    {
        get => _culture;
        set => _culture = value;
    }

    /// <summary>
    /// Left out of the XML; this class always reports false, and subclasses may override it.
    /// </summary>
    [XmlIgnore]
    public virtual bool IsNeutral => false;

    [XmlText]
    public string Name
    {
        get => _name;
        set => _name = value;
    }
}

// ArcGIS 10.3 XML workspace geometry classes (http://www.esri.com/schemas/ArcGIS/10.3) that Model.Gml.cs names and no
// file holds, in their plainest XmlSerializer form: no built code reads their members.
namespace EsriFileGDB {
    using System.Xml.Serialization;

    [XmlType(Namespace="http://www.esri.com/schemas/ArcGIS/10.3")]
    public abstract partial class Geometry {
    }

    [XmlType(Namespace="http://www.esri.com/schemas/ArcGIS/10.3")]
    public abstract partial class Point : Geometry {
    }

    [XmlType(Namespace="http://www.esri.com/schemas/ArcGIS/10.3")]
    public partial class MultiPatchB : MultiPatch {
    }

    [XmlType(Namespace="http://www.esri.com/schemas/ArcGIS/10.3")]
    public partial class EnvelopeN : Envelope {
    }

    [XmlType(Namespace="http://www.esri.com/schemas/ArcGIS/10.3")]
    public partial class EnvelopeB : Envelope {
    }
}

using System.Xml.Serialization;
using System.Diagnostics;
using System;
using System.ComponentModel;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.opengis.net/wfs/2.0")]
    [System.Xml.Serialization.XmlRootAttribute("CreateStoredQueryResponse", Namespace = "http://www.opengis.net/wfs/2.0", IsNullable = false)]
    public class CreateStoredQueryResponseType : ExecutionStatusType {
    }
}

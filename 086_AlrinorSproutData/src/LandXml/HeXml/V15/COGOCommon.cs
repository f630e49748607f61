using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    [Serializable]
    [XmlInclude(typeof(COGOLineArcSegmentationCommon))]
    [XmlType(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.450")]
    public class COGOCommon : ApplicationType {
       private string cOGOTaskField;

       private string cOGOSubTaskField;

       private string cOGOMethodField;

       private string cOGOCoordSourceField;

       private string cOGOComputedPointIDField;

       [XmlAttribute]
       public string COGOTask {
          get => cOGOTaskField;
          set => cOGOTaskField = value;
       }

       [XmlAttribute]
       public string COGOSubTask {
          get => cOGOSubTaskField;
          set => cOGOSubTaskField = value;
       }

       [XmlAttribute]
       public string COGOMethod {
          get => cOGOMethodField;
          set => cOGOMethodField = value;
       }

       [XmlAttribute]
       public string COGOCoordSource {
          get => cOGOCoordSourceField;
          set => cOGOCoordSourceField = value;
       }

       [XmlAttribute]
       public string COGOComputedPointID {
          get => cOGOComputedPointIDField;
          set => cOGOComputedPointIDField = value;
       }
    }
}

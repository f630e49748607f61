namespace Alrinor.Sprout.Dom.Imaging
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://alrinor-geosystems.com/sprout/schema/cameraSensors-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://alrinor-geosystems.com/sprout/schema/cameraSensors-1.0", IsNullable=false)]
    public class CameraSensors {
        
        private CameraMaker[] cameraMaker;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CameraMaker")]
        public CameraMaker[] CameraMaker 
        {
            get
            {
                
                return this.cameraMaker;
            }
            set
            {
                
                this.cameraMaker = value;
            }
        }
    }
}

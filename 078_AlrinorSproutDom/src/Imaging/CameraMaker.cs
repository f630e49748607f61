namespace Alrinor.Sprout.Dom.Imaging
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://alrinor-geosystems.com/sprout/schema/cameraSensors-1.0")]
    public class CameraMaker {
        
        private CameraModel cameraModel;
        
        private string name;
        
        public CameraMaker()
        {
            this.cameraModel = new CameraModel();
        }
        
        /// <remarks/>
        public CameraModel CameraModel 
        {
            get
            {
                return this.cameraModel;
            }
            set
            {
                this.cameraModel = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name 
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
    }
}

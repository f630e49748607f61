using System.Xml.Serialization;
using System;

namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    public class CantStation
    {

        private double stationField;

        private double equilibriumCantField;

        private bool equilibriumCantFieldSpecified;

        private double appliedCantField;

        private double cantDeficiencyField;

        private bool cantDeficiencyFieldSpecified;

        private double cantExcessField;

        private bool cantExcessFieldSpecified;

        private double rateOfChangeOfAppliedCantOverTimeField;

        private bool rateOfChangeOfAppliedCantOverTimeFieldSpecified;

        private double rateOfChangeOfAppliedCantOverLengthField;

        private bool rateOfChangeOfAppliedCantOverLengthFieldSpecified;

        private double rateOfChangeOfCantDeficiencyOverTimeField;

        private bool rateOfChangeOfCantDeficiencyOverTimeFieldSpecified;
        
        private double cantGradientField;

        private bool cantGradientFieldSpecified;

        private double speedField;

        private bool speedFieldSpecified;

        private spiralType transitionTypeField;

        private bool transitionTypeFieldSpecified;
        
        private clockwise curvatureField;

        private bool adverseField;

        private bool adverseFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double station
        {
            get
            {
                return this.stationField;
            }
            set
            {
                this.stationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double equilibriumCant
        {
            get
            {
                return this.equilibriumCantField;
            }
            set
            {
                this.equilibriumCantField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool equilibriumCantSpecified
        {
            get
            {
                return this.equilibriumCantFieldSpecified;
            }
            set
            {
                this.equilibriumCantFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double appliedCant
        {
            get
            {
                return this.appliedCantField;
            }
            set
            {
                this.appliedCantField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cantDeficiency
        {
            get
            {
                return this.cantDeficiencyField;
            }
            set
            {
                this.cantDeficiencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cantDeficiencySpecified
        {
            get
            {
                return this.cantDeficiencyFieldSpecified;
            }
            set
            {
                this.cantDeficiencyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cantExcess
        {
            get
            {
                return this.cantExcessField;
            }
            set
            {
                this.cantExcessField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cantExcessSpecified
        {
            get
            {
                return this.cantExcessFieldSpecified;
            }
            set
            {
                this.cantExcessFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rateOfChangeOfAppliedCantOverTime
        {
            get
            {
                return this.rateOfChangeOfAppliedCantOverTimeField;
            }
            set
            {
                this.rateOfChangeOfAppliedCantOverTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rateOfChangeOfAppliedCantOverTimeSpecified
        {
            get
            {
                return this.rateOfChangeOfAppliedCantOverTimeFieldSpecified;
            }
            set
            {
                this.rateOfChangeOfAppliedCantOverTimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rateOfChangeOfAppliedCantOverLength
        {
            get
            {
                return this.rateOfChangeOfAppliedCantOverLengthField;
            }
            set
            {
                this.rateOfChangeOfAppliedCantOverLengthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rateOfChangeOfAppliedCantOverLengthSpecified
        {
            get
            {
                return this.rateOfChangeOfAppliedCantOverLengthFieldSpecified;
            }
            set
            {
                this.rateOfChangeOfAppliedCantOverLengthFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rateOfChangeOfCantDeficiencyOverTime
        {
            get
            {
                return this.rateOfChangeOfCantDeficiencyOverTimeField;
            }
            set
            {
                this.rateOfChangeOfCantDeficiencyOverTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rateOfChangeOfCantDeficiencyOverTimeSpecified
        {
            get
            {
                return this.rateOfChangeOfCantDeficiencyOverTimeFieldSpecified;
            }
            set
            {
                this.rateOfChangeOfCantDeficiencyOverTimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cantGradient
        {
            get
            {
                return this.cantGradientField;
            }
            set
            {
                this.cantGradientField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cantGradientSpecified
        {
            get
            {
                return this.cantGradientFieldSpecified;
            }
            set
            {
                this.cantGradientFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double speed
        {
            get
            {
                return this.speedField;
            }
            set
            {
                this.speedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool speedSpecified
        {
            get
            {
                return this.speedFieldSpecified;
            }
            set
            {
                this.speedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public spiralType transitionType
        {
            get
            {
                return this.transitionTypeField;
            }
            set
            {
                this.transitionTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool transitionTypeSpecified
        {
            get
            {
                return this.transitionTypeFieldSpecified;
            }
            set
            {
                this.transitionTypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public clockwise curvature
        {
            get
            {
                return this.curvatureField;
            }
            set
            {
                this.curvatureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool adverse
        {
            get
            {
                return this.adverseField;
            }
            set
            {
                this.adverseField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adverseSpecified
        {
            get
            {
                return this.adverseFieldSpecified;
            }
            set
            {
                this.adverseFieldSpecified = value;
            }
        }
                
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stationSpecified
        {
            get
            {
                return this.stationField != null;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool appliedCantSpecified
        {
            get
            {
                return this.appliedCantField != null;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool curvatureSpecified
        {
            get
            {
                return this.curvatureField != null;
            }
        }
    }
}

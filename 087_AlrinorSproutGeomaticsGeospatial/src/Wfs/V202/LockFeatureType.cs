using System;
using System.Xml;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202
{
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.opengis.net/wfs/2.0")]
    [XmlRootAttribute("LockFeature", Namespace = "http://www.opengis.net/wfs/2.0", IsNullable = false)]
    public class LockFeatureType : BaseRequestType
    {

        public LockFeatureType() {
            this.lockActionField = AllSomeType.ALL;
            this.expiryField = ((string)("300"));
        }

        [XmlElementAttribute("AbstractQueryExpression", Namespace = "http://www.opengis.net/fes/2.0", Order = 0)]
        public AbstractQueryExpressionType[] AbstractQueryExpression
        {
            get
            {
                return this.abstractQueryExpressionField;
            }
            set
            {
                this.abstractQueryExpressionField = value;
            }
        }

        public bool AbstractQueryExpressionSpecified
        {
            get
            {
                return !object.Equals(this.abstractQueryExpressionField, null);
            }
        }

        [XmlAttributeAttribute()]
        public string lockId
        {
            get
            {
                return this.lockIdField;
            }
            set
            {
                this.lockIdField = value;
            }
        }

        public bool lockIdSpecified
        {
            get
            {
                return !object.Equals(this.lockIdField, null);
            }
        }

        [XmlAttributeAttribute(DataType = "positiveInteger")]
        [DefaultValueAttribute("300")]
        public string expiry
        {
            get
            {
                return this.expiryField;
            }
            set
            {
                this.expiryField = value;
            }
        }

        public bool expirySpecified
        {
            get
            {
                return !object.Equals(this.expiryField, null);
            }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(AllSomeType.ALL)]
        public AllSomeType lockAction
        {
            get
            {
                return this.lockActionField;
            }
            set
            {
                this.lockActionField = value;
            }
        }

        public bool lockActionSpecified
        {
            get
            {
                return !object.Equals(this.lockActionField, null);
            }
        }
        private AbstractQueryExpressionType[] abstractQueryExpressionField;

        private string lockIdField;

        private string expiryField;

        private AllSomeType lockActionField;
    }
}

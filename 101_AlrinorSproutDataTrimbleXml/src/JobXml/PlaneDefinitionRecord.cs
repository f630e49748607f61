namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    [Serializable]
    public class PlaneResiduals
    {

        private planeResidualType[] itemsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PlaneResidual", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public planeResidualType[] Items
        {
            get => itemsField;
            set => itemsField = value;
        }

        /// <remarks/>
        public bool ItemsSpecified => !object.Equals(itemsField, null);
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [Serializable]
    public class planeResidualType
    {

        private string pointNameField;

        private double deltaField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PointName
        {
            get => pointNameField;
            set => pointNameField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double Delta
        {
            get => deltaField;
            set => deltaField = value;
        }

        /// <remarks/>
        public bool PointNameSpecified => !object.Equals(pointNameField, null);

        /// <remarks/>
        public bool DeltaSpecified => !object.Equals(deltaField, null);
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    [Serializable]
    public class PlaneDefinitionRecord
    {

        private double planeAField;

        private double planeBField;

        private double planeCField;

        private double planeDField;

        private planeResidualType[] planeResidualsField;

        private Notes notesField;

        private string idField;

        private System.DateTime timeStampField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double PlaneA
        {
            get => planeAField;
            set => planeAField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double PlaneB
        {
            get => planeBField;
            set => planeBField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double PlaneC
        {
            get => planeCField;
            set => planeCField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double PlaneD
        {
            get => planeDField;
            set => planeDField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PlaneResidual", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public planeResidualType[] PlaneResiduals
        {
            get => planeResidualsField;
            set => planeResidualsField = value;
        }

        /// <remarks/>
        public Notes Notes
        {
            get => notesField;
            set => notesField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID
        {
            get => idField;
            set => idField = value;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp
        {
            get => timeStampField;
            set => timeStampField = value;
        }

        /// <remarks/>
        public bool PlaneASpecified => !object.Equals(planeAField, null);

        /// <remarks/>
        public bool PlaneBSpecified => !object.Equals(planeBField, null);

        /// <remarks/>
        public bool PlaneCSpecified => !object.Equals(planeCField, null);

        /// <remarks/>
        public bool PlaneDSpecified => !object.Equals(planeDField, null);

        /// <remarks/>
        public bool PlaneResidualsSpecified => !object.Equals(planeResidualsField, null);

        /// <remarks/>
        public bool NotesSpecified => !object.Equals(notesField, null);

        /// <remarks/>
        public bool TimeStampSpecified => !object.Equals(timeStampField, null);
    }
}

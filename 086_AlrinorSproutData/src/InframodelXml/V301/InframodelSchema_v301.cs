namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ZoneCrossSectStructure
    {
        private string pntList2DField;

        private FeatureType[] featureField;

        private string nameField;

        private string innerConnectPntField;

        private string outerConnectPntField;

        private zoneOffsetType offsetModeField;

        private double startOffsetField;

        private double startOffsetElevField;

        private double endOffsetField;

        private double endOffsetElevField;

        private zoneTransitionType transitionField;

        private zonePlacementType placementField;

        private string catalogReferenceField;

        public ZoneCrossSectStructure() {
            this.offsetModeField = zoneOffsetType.zone;
            this.startOffsetField = 0D;
            this.startOffsetElevField = 0D;
            this.endOffsetField = 0D;
            this.endOffsetElevField = 0D;
            this.transitionField = zoneTransitionType.parallel;
            this.placementField = zonePlacementType.dependent;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string PntList2D {
            get {
                return this.pntList2DField;
            }
            set {
                this.pntList2DField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Feature", Order = 1)]
        public FeatureType[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string innerConnectPnt {
            get {
                return this.innerConnectPntField;
            }
            set {
                this.innerConnectPntField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string outerConnectPnt {
            get {
                return this.outerConnectPntField;
            }
            set {
                this.outerConnectPntField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(zoneOffsetType.zone)]
        public zoneOffsetType offsetMode {
            get {
                return this.offsetModeField;
            }
            set {
                this.offsetModeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double startOffset {
            get {
                return this.startOffsetField;
            }
            set {
                this.startOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double startOffsetElev {
            get {
                return this.startOffsetElevField;
            }
            set {
                this.startOffsetElevField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double endOffset {
            get {
                return this.endOffsetField;
            }
            set {
                this.endOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double endOffsetElev {
            get {
                return this.endOffsetElevField;
            }
            set {
                this.endOffsetElevField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(zoneTransitionType.parallel)]
        public zoneTransitionType transition {
            get {
                return this.transitionField;
            }
            set {
                this.transitionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(zonePlacementType.dependent)]
        public zonePlacementType placement {
            get {
                return this.placementField;
            }
            set {
                this.placementField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "anyURI")]
        public string catalogReference {
            get {
                return this.catalogReferenceField;
            }
            set {
                this.catalogReferenceField = value;
            }
        }

        public bool PntList2DSpecified {
            get {
                return !object.Equals(this.pntList2DField, null);
            }
        }

        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }

        public bool nameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }

        public bool innerConnectPntSpecified {
            get {
                return !object.Equals(this.innerConnectPntField, null);
            }
        }

        public bool outerConnectPntSpecified {
            get {
                return !object.Equals(this.outerConnectPntField, null);
            }
        }

        public bool offsetModeSpecified {
            get {
                return !object.Equals(this.offsetModeField, null);
            }
        }

        public bool startOffsetSpecified {
            get {
                return !object.Equals(this.startOffsetField, null);
            }
        }

        public bool startOffsetElevSpecified {
            get {
                return !object.Equals(this.startOffsetElevField, null);
            }
        }

        public bool endOffsetSpecified {
            get {
                return !object.Equals(this.endOffsetField, null);
            }
        }

        public bool endOffsetElevSpecified {
            get {
                return !object.Equals(this.endOffsetElevField, null);
            }
        }

        public bool transitionSpecified {
            get {
                return !object.Equals(this.transitionField, null);
            }
        }

        public bool placementSpecified {
            get {
                return !object.Equals(this.placementField, null);
            }
        }

        public bool catalogReferenceSpecified {
            get {
                return !object.Equals(this.catalogReferenceField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ZoneCutFill
    {
        private FeatureType[] itemsField;

        private double staStartField;

        private double staEndField;

        private double cutSlopeField;

        private bool cutSlopeFieldSpecified;

        private double fillSlopeField;

        private bool fillSlopeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("Feature", Order = 0)]
        public FeatureType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }

        public bool staStartSpecified {
            get {
                return !object.Equals(this.staStartField, null);
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }

        public bool staEndSpecified {
            get {
                return !object.Equals(this.staEndField, null);
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cutSlope {
            get {
                return this.cutSlopeField;
            }
            set {
                this.cutSlopeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cutSlopeSpecified {
            get {
                return this.cutSlopeFieldSpecified;
            }
            set {
                this.cutSlopeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double fillSlope {
            get {
                return this.fillSlopeField;
            }
            set {
                this.fillSlopeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fillSlopeSpecified {
            get {
                return this.fillSlopeFieldSpecified;
            }
            set {
                this.fillSlopeFieldSpecified = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ZoneMaterial
    {
        private FeatureType[] itemsField;

        private double staStartField;

        private double staEndField;

        private zoneMaterialType materialField;

        [System.Xml.Serialization.XmlElementAttribute("Feature", Order = 0)]
        public FeatureType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }

        public bool staStartSpecified {
            get {
                return !object.Equals(this.staStartField, null);
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }

        public bool staEndSpecified {
            get {
                return !object.Equals(this.staEndField, null);
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public zoneMaterialType material {
            get {
                return this.materialField;
            }
            set {
                this.materialField = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }

        public bool materialSpecified {
            get {
                return !object.Equals(this.materialField, null);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ZoneSlope
    {
        private FeatureType[] itemsField;

        private double staStartField;

        private double staEndField;

        private double startVertValueField;

        private bool startVertValueFieldSpecified;

        private zoneVertType startVertTypeField;

        private bool startVertTypeFieldSpecified;

        private double endVertValueField;

        private zoneVertType endVertTypeField;

        private double parabolicStartStationField;

        private bool parabolicStartStationFieldSpecified;

        private double parabolicEndStationField;

        private bool parabolicEndStationFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("Feature", Order = 0)]
        public FeatureType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }

        public bool staStartSpecified {
            get {
                return !object.Equals(this.staStartField, null);
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }

        public bool staEndSpecified {
            get {
                return !object.Equals(this.staEndField, null);
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double startVertValue {
            get {
                return this.startVertValueField;
            }
            set {
                this.startVertValueField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startVertValueSpecified {
            get {
                return this.startVertValueFieldSpecified;
            }
            set {
                this.startVertValueFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public zoneVertType startVertType {
            get {
                return this.startVertTypeField;
            }
            set {
                this.startVertTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startVertTypeSpecified {
            get {
                return this.startVertTypeFieldSpecified;
            }
            set {
                this.startVertTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double endVertValue {
            get {
                return this.endVertValueField;
            }
            set {
                this.endVertValueField = value;
            }
        }

        public bool endVertValueSpecified {
            get {
                return !object.Equals(this.endVertValueField, null);
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public zoneVertType endVertType {
            get {
                return this.endVertTypeField;
            }
            set {
                this.endVertTypeField = value;
            }
        }

        public bool endVertTypeSpecified {
            get {
                return !object.Equals(this.endVertTypeField, null);
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parabolicStartStation {
            get {
                return this.parabolicStartStationField;
            }
            set {
                this.parabolicStartStationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parabolicStartStationSpecified {
            get {
                return this.parabolicStartStationFieldSpecified;
            }
            set {
                this.parabolicStartStationFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parabolicEndStation {
            get {
                return this.parabolicEndStationField;
            }
            set {
                this.parabolicEndStationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parabolicEndStationSpecified {
            get {
                return this.parabolicEndStationFieldSpecified;
            }
            set {
                this.parabolicEndStationFieldSpecified = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}

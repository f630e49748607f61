using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InfraGml.V100
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/infragml/core/1.0", TypeName="FeaturePropertyType")]
    public partial class FeaturePropertyType1
    {
        
        private FeatureType itemField;
        
        private string nilReasonField;
        
        private string remoteSchemaField;
        
        private bool ownsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Alignment", typeof(AlignmentType), Namespace="http://www.opengis.net/infragml/alignment/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Antenna", typeof(AntennaType), Namespace="http://www.opengis.net/infragml/equipment/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Average", typeof(AverageType), Namespace="http://www.opengis.net/infragml/surveyresults/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Building", typeof(BuildingType), Namespace="http://www.opengis.net/infragml/facility/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Camera", typeof(CameraType), Namespace="http://www.opengis.net/infragml/equipment/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Document", typeof(DocumentType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("EDM", typeof(EDMType), Namespace="http://www.opengis.net/infragml/equipment/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Equipment", typeof(EquipmentType), Namespace="http://www.opengis.net/infragml/equipment/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Facility", typeof(FacilityType), Namespace="http://www.opengis.net/infragml/facility/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FacilityPart", typeof(FacilityPartType), Namespace="http://www.opengis.net/infragml/facility/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GenericAngle", typeof(GenericAngleType), Namespace="http://www.opengis.net/infragml/equipment/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GenericDistance", typeof(GenericDistanceType), Namespace="http://www.opengis.net/infragml/equipment/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GNSS", typeof(GNSSType), Namespace="http://www.opengis.net/infragml/equipment/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Image", typeof(ImageType), Namespace="http://www.opengis.net/infragml/surveyresults/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("InstrumentPoint", typeof(InstrumentPointType), Namespace="http://www.opengis.net/infragml/observations/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("LandElement", typeof(LandElementType), Namespace="http://www.opengis.net/infragml/landfeature/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("LandFeature", typeof(LandFeatureType), Namespace="http://www.opengis.net/infragml/landfeature/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("LandLayer", typeof(LandLayerType), Namespace="http://www.opengis.net/infragml/landfeature/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("LandSurface", typeof(LandSurfaceType), Namespace="http://www.opengis.net/infragml/landfeature/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("LaserScanner", typeof(LaserScannerType), Namespace="http://www.opengis.net/infragml/equipment/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Level", typeof(LevelType), Namespace="http://www.opengis.net/infragml/equipment/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("LinearLayer", typeof(LinearLayerType), Namespace="http://www.opengis.net/infragml/landfeature/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PanoramaImage", typeof(PanoramaImageType), Namespace="http://www.opengis.net/infragml/observations/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PhysicalElement", typeof(PhysicalElementType), Namespace="http://www.opengis.net/infragml/facility/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PointCloud", typeof(PointCloudType), Namespace="http://www.opengis.net/infragml/surveyresults/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Project", typeof(ProjectType), Namespace="http://www.opengis.net/infragml/project/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ProjectPart", typeof(ProjectPartType), Namespace="http://www.opengis.net/infragml/project/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Railway", typeof(RailwayType), Namespace="http://www.opengis.net/infragml/railway/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RailwayElement", typeof(RailwayElementType), Namespace="http://www.opengis.net/infragml/railway/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Road", typeof(RoadType), Namespace="http://www.opengis.net/infragml/road/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RoadWithCrossSection", typeof(RoadWithCrossSectionType), Namespace="http://www.opengis.net/infragml/roadcrosssection/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SamplingFeature", typeof(SamplingFeatureType), Namespace="http://www.opengis.net/infragml/sampling/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Setup", typeof(SetupType), Namespace="http://www.opengis.net/infragml/observations/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SolidLayer", typeof(SolidLayerType), Namespace="http://www.opengis.net/infragml/landfeature/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Stakeout", typeof(StakeoutType), Namespace="http://www.opengis.net/infragml/surveyresults/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("String", typeof(StringType), Namespace="http://www.opengis.net/infragml/surveyresults/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SurfacesLayer", typeof(SurfacesLayerType), Namespace="http://www.opengis.net/infragml/landfeature/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SurveyMark", typeof(SurveyMarkType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SurveyResult", typeof(SurveyResultType), Namespace="http://www.opengis.net/infragml/surveyresults/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SurveySensor", typeof(SurveySensorType), Namespace="http://www.opengis.net/infragml/equipment/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TargetPoint", typeof(TargetPointType), Namespace="http://www.opengis.net/infragml/surveyresults/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Tps", typeof(TpsType), Namespace="http://www.opengis.net/infragml/equipment/1.0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("UserDefined", typeof(UserDefinedType), Namespace="http://www.opengis.net/infragml/surveyresults/1.0", Order=0)]
        public FeatureType Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nilReason
        {
            get
            {
                return this.nilReasonField;
            }
            set
            {
                this.nilReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI", Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.opengis.net/gml/3.2")]
        public string remoteSchema
        {
            get
            {
                return this.remoteSchemaField;
            }
            set
            {
                this.remoteSchemaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool owns
        {
            get
            {
                return this.ownsField;
            }
            set
            {
                this.ownsField = value;
            }
        }
    }
}

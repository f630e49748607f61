namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class LandXML : Alrinor.Sprout.Data.LandXml.Models.ILandXmlConvertible {
        
        private object[] itemsField;

        private System.DateTime dateField;

        private System.DateTime timeField;

        private string versionField;

        private string languageField;

        private bool readOnlyField;

        private bool readOnlyFieldSpecified;

        private int landXMLIdField;

        private bool landXMLIdFieldSpecified;

        private string crcField;

        public object ToLandXml()
        {
            var configuration = new AutoMapper.MapperConfiguration(cfg =>
            {
                var customMapping = new HashSet<System.Type>
                {
                    typeof(  AlignmentCoordGeomLineFeatureProperty),
                    typeof(  ProjectFeatureProperty),
                    typeof(  DataPointsFeature),
                    typeof(  ProjectFeature),
                    typeof( AlignmentCoordGeomLine ),
                    typeof( DataPointsFeature ),
                    typeof( AlignmentCoordGeom ),
                    typeof( ProjectFeature ),
                    typeof( BreaklineFeatureProperty ),
                    typeof( StaEquationFeatureProperty ),
                    typeof( SurfacesFeature ),
                    typeof( AlignmentFeatureProperty ),
                    typeof( AlignmentCoordGeomLineFeature ),
                    typeof( PipeNetworksFeature ),
                    typeof( SurfaceFeatureProperty ),
                    typeof( PlanFeatureFeature ),
                    typeof( CrossSectFeatureProperty ),
                    typeof( StructFeatureProperty ),
                    typeof( SurfaceFeature ),
                    typeof( SurfacesFeatureProperty ),
                    typeof( AlignmentFeature ),
                    typeof( BreaklineFeature ),
                    typeof( ProjectFeature ),
                    typeof( PipeFeature ),
                    typeof( StaEquationFeature ),
                    typeof( AlignmentCoordGeomLineFeature ),
                    typeof( CrossSectFeature ),
                    typeof( AlignmentCoordGeom ),
                    typeof( PipeFeatureProperty ),
                    typeof( LandXML ),
                    typeof( PlanFeatureFeatureProperty ),
                    typeof( AlignmentFeatureProperty ),
                    typeof( PipeNetworksFeatureProperty ),
                    typeof( AlignmentCoordGeomLine ),
                    typeof( StructFeature ),
                    typeof( AlignmentsFeatureProperty ),
                    typeof( AlignmentsFeature ),
                    typeof( DataPointsFeatureProperty )
                };
                var assemblyTypes = typeof(LandXML).Assembly.GetTypes()
                    .Where(t => t.IsClass && string.Equals(typeof(LandXML).Namespace, t.Namespace)).ToList();
                var baseTypes = typeof(Alrinor.Sprout.Data.LandXml.V12.LandXML).Assembly.GetTypes()
                    .Where(t => t.IsClass && string.Equals(typeof(Alrinor.Sprout.Data.LandXml.V12.LandXML).Namespace, t.Namespace)).ToList();
                var custom = assemblyTypes.Where(t => !customMapping.Contains(t)).ToList();
                foreach (var sourceType in custom)
                {
                    var mapping = baseTypes.FirstOrDefault(t => t.Name.Equals(sourceType.Name));

                    if (!mapping?.Equals(default(System.Type)) == true)
                    {
                        cfg.CreateMap(sourceType, mapping);
                    }
                }

                cfg.CreateMap<LandXML, Alrinor.Sprout.Data.LandXml.V12.LandXML>();
                cfg.CreateMap<AlignmentCoordGeom, Alrinor.Sprout.Data.LandXml.V12.CoordGeom>();
                cfg.CreateMap<AlignmentCoordGeomLine, Alrinor.Sprout.Data.LandXml.V12.Line>();
                //properties
                cfg.CreateMap<Feature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                cfg.CreateMap<CrossSectFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                cfg.CreateMap<AlignmentCoordGeomLineFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                cfg.CreateMap<BreaklineFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                cfg.CreateMap<StructFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                cfg.CreateMap<SurfaceFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                cfg.CreateMap<SurfacesFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                cfg.CreateMap<AlignmentsFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                cfg.CreateMap<StaEquationFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                cfg.CreateMap<AlignmentFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                cfg.CreateMap<PipeFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                cfg.CreateMap<PipeNetworksFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                cfg.CreateMap<PlanFeatureFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();
                cfg.CreateMap<ProjectFeatureProperty, Alrinor.Sprout.Data.LandXml.V12.Property>();

                //types
                cfg.CreateMap<AlignmentFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                cfg.CreateMap<AlignmentCoordGeomLineFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                cfg.CreateMap<BreaklineFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                cfg.CreateMap<CrossSectFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                cfg.CreateMap<DataPointsFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                cfg.CreateMap<PipeFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                cfg.CreateMap<PipeNetworksFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                cfg.CreateMap<PlanFeatureFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                cfg.CreateMap<ProjectFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                cfg.CreateMap<StaEquationFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                cfg.CreateMap<StructFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                cfg.CreateMap<SurfaceFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                cfg.CreateMap<SurfacesFeature, Alrinor.Sprout.Data.LandXml.V12.Feature>();
                cfg.CreateMap<InframodelAbstractFeatureType, Alrinor.Sprout.Data.LandXml.V12.Feature>();

                cfg.CreateMap<object[], object[]>().ConvertUsing(new CollectionConverter());
            });

            var mapper = configuration.CreateMapper();
            Alrinor.Sprout.Data.LandXml.V12.LandXML result = mapper.Map<Alrinor.Sprout.Data.LandXml.V12.LandXML>(this);
            return result;
        }

        [System.Xml.Serialization.XmlElementAttribute("CoordinateSystem", typeof(CoordinateSystem), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Monuments", typeof(Monuments), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FeatureDictionary", typeof(FeatureDictionary), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Alignments", typeof(Alignments), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Project", typeof(Project), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Roadways", typeof(Roadways), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Surfaces", typeof(Surfaces), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Parcels", typeof(Parcels), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PipeNetworks", typeof(PipeNetworks), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PlanFeatures", typeof(PlanFeatures), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CgPoints", typeof(CgPoints), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Application", typeof(Application), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Amendment", typeof(Amendment), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Survey", typeof(Survey), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Units", typeof(Units), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GradeModel", typeof(GradeModel), Order=0)]
        [System.Xml.Serialization.XmlAnyElementAttribute(Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        
        public const string SourceNamespace = "http://www.inframodel.fi/inframodel";
        public const string TargetNamespace = "http://www.inframodel.fi/inframodel-4.0.2";

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="time")]
        public System.DateTime time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool readOnly {
            get {
                return this.readOnlyField;
            }
            set {
                this.readOnlyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool readOnlySpecified {
            get {
                return this.readOnlyFieldSpecified;
            }
            set {
                this.readOnlyFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int LandXMLId {
            get {
                return this.landXMLIdField;
            }
            set {
                this.landXMLIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LandXMLIdSpecified {
            get {
                return this.landXMLIdFieldSpecified;
            }
            set {
                this.landXMLIdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string crc {
            get {
                return this.crcField;
            }
            set {
                this.crcField = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        public bool dateSpecified {
            get {
                return !object.Equals(this.dateField, null);
            }
        }
        
        public bool timeSpecified {
            get {
                return !object.Equals(this.timeField, null);
            }
        }
        
        public bool versionSpecified {
            get {
                return !object.Equals(this.versionField, null);
            }
        }
        
        public bool languageSpecified {
            get {
                return !object.Equals(this.languageField, null);
            }
        }
        
        public bool crcSpecified {
            get {
                return !object.Equals(this.crcField, null);
            }
        }
    }
}

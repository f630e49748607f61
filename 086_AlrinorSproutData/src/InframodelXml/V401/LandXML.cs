namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    using Alrinor.Sprout.Data.LandXml.Models;
    using AutoMapper;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class LandXML : ILandXmlConvertible
    {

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

        public const string SourceNamespace = "http://www.inframodel.fi/inframodel";

        public const string TargetNamespace = "http://www.inframodel.fi/inframodel-4.0.1";

        public object ToLandXml()
        {
            IMapper mapper = new Mapper(new MapperConfiguration(cfg =>
            {
                var customMapping = new HashSet<System.Type>
                {
                    typeof(StructFeature),
                    typeof(ProjectFeature),
                    typeof(AlignmentFeature),
                    typeof(StructFeatureProperty),
                    typeof(PipeFeature),
                    typeof(ProjectFeatureProperty),
                    typeof(SurfaceFeature),
                    typeof(SurfaceFeatureProperty),
                    typeof(DataPointsFeature),
                    typeof(PipeNetworksFeature),
                    typeof(PipeNetworksFeatureProperty),
                    typeof(PlanFeatureFeature),
                    typeof(PlanFeatureFeatureProperty),
                    typeof(SurfacesFeature),
                    typeof(SurfacesFeatureProperty),
                    typeof(AlignmentsFeatureProperty),
                    typeof(StaEquationFeature),
                    typeof(StaEquationFeatureProperty),
                    typeof(AlignmentFeatureProperty),
                    typeof(AlignmentCoordGeomLineFeature),
                    typeof(AlignmentCoordGeomLineFeatureProperty),
                    typeof(AlignmentCoordGeom),
                    typeof(AlignmentCoordGeomLine),
                    typeof(InframodelAbstractFeatureType),
                    typeof(BreaklineFeature),
                    typeof(BreaklineFeatureProperty),
                    typeof(CrossSectFeature),
                    typeof(CrossSectFeatureProperty)
                };

                cfg.CreateMap<object[], object[]>().ConvertUsing(new CollectionConverter());
                cfg.CreateMap<LandXML, Data.LandXml.V12.LandXML>();

                var sourceTypes = typeof(LandXML).Assembly.GetTypes().Where(type => type.IsClass && string.Equals(typeof(LandXML).Namespace, type.Namespace)).ToList();
                var targetTypes =
                    typeof(Data.LandXml.V12.LandXML)
                        .Assembly
                        .GetTypes()
                        .Where(
                            type =>
                                type.IsClass &&
                                string.Equals(
                                    typeof(Data.LandXml.V12.LandXML).Namespace,
                                    type.Namespace))
                        .ToList();

                foreach (var source in
                    sourceTypes.Where(type => !customMapping.Contains(type)))
                {
                    var targetType = targetTypes.FirstOrDefault(type => string.Equals(type.Name, source.Name));

                    if (targetType != null)
                    {
                        cfg.CreateMap(source, targetType);
                    }
                }

                cfg.CreateMap<InframodelAbstractFeatureType, Data.LandXml.V12.Feature>();
                cfg.CreateMap<Feature, Data.LandXml.V12.Feature>();
                cfg.CreateMap<AlignmentCoordGeom, Data.LandXml.V12.CoordGeom>();
                cfg.CreateMap<AlignmentCoordGeomLine, Data.LandXml.V12.Line>();
                cfg.CreateMap<AlignmentCoordGeomLineFeature, Data.LandXml.V12.Feature>();
                cfg.CreateMap<StaEquationFeature, Data.LandXml.V12.Feature>();
                cfg.CreateMap<CrossSectFeature, Data.LandXml.V12.Feature>();
                cfg.CreateMap<AlignmentFeature, Data.LandXml.V12.Feature>();
                cfg.CreateMap<StructFeature, Data.LandXml.V12.Feature>();
                cfg.CreateMap<PipeFeature, Data.LandXml.V12.Feature>();
                cfg.CreateMap<PipeNetworksFeature, Data.LandXml.V12.Feature>();
                cfg.CreateMap<PlanFeatureFeature, Data.LandXml.V12.Feature>();
                cfg.CreateMap<ProjectFeature, Data.LandXml.V12.Feature>();
                cfg.CreateMap<BreaklineFeature, Data.LandXml.V12.Feature>();
                cfg.CreateMap<DataPointsFeature, Data.LandXml.V12.Feature>();
                cfg.CreateMap<SurfaceFeature, Data.LandXml.V12.Feature>();
                cfg.CreateMap<SurfacesFeature, Data.LandXml.V12.Feature>();
                cfg.CreateMap<AlignmentCoordGeomLineFeatureProperty, Data.LandXml.V12.Property>();
                cfg.CreateMap<CrossSectFeatureProperty, Data.LandXml.V12.Property>();
                cfg.CreateMap<AlignmentFeatureProperty, Data.LandXml.V12.Property>();
                cfg.CreateMap<StaEquationFeatureProperty, Data.LandXml.V12.Property>();
                cfg.CreateMap<AlignmentsFeatureProperty, Data.LandXml.V12.Property>();
                cfg.CreateMap<StructFeatureProperty, Data.LandXml.V12.Property>();
                cfg.CreateMap<PipeFeatureProperty, Data.LandXml.V12.Property>();
                cfg.CreateMap<PipeNetworksFeatureProperty, Data.LandXml.V12.Property>();
                cfg.CreateMap<PlanFeatureFeatureProperty, Data.LandXml.V12.Property>();
                cfg.CreateMap<ProjectFeatureProperty, Data.LandXml.V12.Property>();
                cfg.CreateMap<BreaklineFeatureProperty, Data.LandXml.V12.Property>();
                cfg.CreateMap<SurfaceFeatureProperty, Data.LandXml.V12.Property>();
                cfg.CreateMap<SurfacesFeatureProperty, Data.LandXml.V12.Property>();
            }));

            var landXMLDocument = mapper.Map<Alrinor.Sprout.Data.LandXml.V12.LandXML>(this);
            return landXMLDocument;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PipeNetworks", typeof(PipeNetworks), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PlanFeatures", typeof(PlanFeatures), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Monuments", typeof(Monuments), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Parcels", typeof(Parcels), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Project", typeof(Project), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Survey", typeof(Survey), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Units", typeof(Units), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Roadways", typeof(Roadways), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Surfaces", typeof(Surfaces), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Alignments", typeof(Alignments), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Application", typeof(Application), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GradeModel", typeof(GradeModel), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FeatureDictionary", typeof(FeatureDictionary), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Amendment", typeof(Amendment), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CoordinateSystem", typeof(CoordinateSystem), Order=0)]
        [XmlAnyElement(Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("CgPoints", typeof(CgPoints), Order=0)]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="time")]
        public System.DateTime time
        {
            get
            {
                return this.timeField;
            }
            set
            {
                this.timeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string language
        {
            get
            {
                return this.languageField;
            }
            set
            {
                this.languageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool readOnly
        {
            get
            {
                return this.readOnlyField;
            }
            set
            {
                this.readOnlyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool readOnlySpecified
        {
            get
            {
                return this.readOnlyFieldSpecified;
            }
            set
            {
                this.readOnlyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int LandXMLId
        {
            get
            {
                return this.landXMLIdField;
            }
            set
            {
                this.landXMLIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LandXMLIdSpecified
        {
            get
            {
                return this.landXMLIdFieldSpecified;
            }
            set
            {
                this.landXMLIdFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string crc
        {
            get
            {
                return this.crcField;
            }
            set
            {
                this.crcField = value;
            }
        }

        /// <remarks/>
        public bool ItemsSpecified
        {
            get
            {
                return !System.Object.Equals(itemsField, null);
            }
        }

        /// <remarks/>
        public bool dateSpecified
        {
            get
            {
                return !System.Object.Equals(this.dateField, null);
            }
        }

        /// <remarks/>
        public bool timeSpecified
        {
            get
            {
                return !System.Object.Equals(this.timeField, null);
            }
        }

        /// <remarks/>
        public bool versionSpecified
        {
            get
            {
                return !System.Object.Equals(this.versionField, null);
            }
        }

        /// <remarks/>
        public bool languageSpecified
        {
            get
            {
                return !System.Object.Equals(this.languageField, null);
            }
        }

        /// <remarks/>
        public bool crcSpecified
        {
            get
            {
                return !System.Object.Equals(this.crcField, null);
            }
        }
    }
}

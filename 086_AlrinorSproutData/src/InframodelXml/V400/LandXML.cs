using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Linq;
using System.Reflection;

using AutoMapper;

using Alrinor.Sprout.Data.LandXml.Models;
using v12 = Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.InframodelXml.V400
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class LandXML : ILandXmlConvertible
    {
        public const string SourceNamespace = "http://www.inframodel.fi/inframodel";
        public const string TargetNamespace = "http://www.inframodel.fi/inframodel-4.0.0";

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
            HashSet<Type> customMapping = new HashSet<Type>
            {
            typeof(InframodelAbstractFeatureType),
            typeof(Feature),
            typeof(AlignmentCoordGeom),
            typeof(AlignmentCoordGeomLine),
            typeof(AlignmentCoordGeomLineFeature),
            typeof(StaEquationFeature),
            typeof(CrossSectFeature),
            typeof(AlignmentFeature),
            typeof(StructFeature),
            typeof(PipeFeature),
            typeof(PipeNetworksFeature),
            typeof(PlanFeatureFeature),
            typeof(ProjectFeature),
            typeof(BreaklineFeature),
            typeof(DataPointsFeature),
            typeof(SurfaceFeature),
            typeof(SurfacesFeature),
            typeof(AlignmentCoordGeomLineFeatureProperty),
            typeof(CrossSectFeatureProperty),
            typeof(AlignmentFeatureProperty),
            typeof(StaEquationFeatureProperty),
            typeof(AlignmentsFeatureProperty),
            typeof(StructFeatureProperty),
            typeof(PipeFeatureProperty),
            typeof(PipeNetworksFeatureProperty),
            typeof(PlanFeatureFeatureProperty),
            typeof(ProjectFeatureProperty),
            typeof(BreaklineFeatureProperty),
            typeof(SurfaceFeatureProperty),
            typeof(SurfacesFeatureProperty),
            typeof(LandXML)
            };

            IMapper mapper = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<object[], object[]>().ConvertUsing(new CollectionConverter());
                cfg.CreateMap<LandXML, v12.LandXML>();

                var types = Assembly.GetAssembly(typeof(LandXML)).GetTypes().Where(t => t.IsClass && t.Namespace == typeof(LandXML).Namespace).ToList();

                var featureTypes = Assembly.GetAssembly(typeof(v12.Feature)).GetTypes()
                    .Where(t => t.IsClass && t.Namespace == typeof(v12.Feature).Namespace).ToList();

                var tobemapped = types.Where(t => !customMapping.Contains(t));

                foreach (var item in tobemapped)
                {
                    var targetType = featureTypes.FirstOrDefault(t => String.Equals(t.Name, item.Name));

                    if (targetType == null)
                        continue;

                    cfg.CreateMap(item, targetType);
                }

                cfg.CreateMap<InframodelAbstractFeatureType, v12.Feature>();
                cfg.CreateMap<Feature, v12.Feature>();
                cfg.CreateMap<AlignmentCoordGeom, v12.CoordGeom>();
                cfg.CreateMap<AlignmentCoordGeomLine, v12.Line>();
                cfg.CreateMap<AlignmentCoordGeomLineFeature, v12.Feature>();
                cfg.CreateMap<StaEquationFeature, v12.Feature>();
                cfg.CreateMap<CrossSectFeature, v12.Feature>();
                cfg.CreateMap<AlignmentFeature, v12.Feature>();
                cfg.CreateMap<StructFeature, v12.Feature>();
                cfg.CreateMap<PipeFeature, v12.Feature>();
                cfg.CreateMap<PipeNetworksFeature, v12.Feature>();
                cfg.CreateMap<PlanFeatureFeature, v12.Feature>();
                cfg.CreateMap<ProjectFeature, v12.Feature>();
                cfg.CreateMap<BreaklineFeature, v12.Feature>();
                cfg.CreateMap<DataPointsFeature, v12.Feature>();
                cfg.CreateMap<SurfaceFeature, v12.Feature>();
                cfg.CreateMap<SurfacesFeature, v12.Feature>();
                cfg.CreateMap<AlignmentCoordGeomLineFeatureProperty, v12.Property>();
                cfg.CreateMap<CrossSectFeatureProperty, v12.Property>();
                cfg.CreateMap<AlignmentFeatureProperty, v12.Property>();
                cfg.CreateMap<StaEquationFeatureProperty, v12.Property>();
                cfg.CreateMap<AlignmentsFeatureProperty, v12.Property>();
                cfg.CreateMap<StructFeatureProperty, v12.Property>();
                cfg.CreateMap<PipeFeatureProperty, v12.Property>();
                cfg.CreateMap<PipeNetworksFeatureProperty, v12.Property>();
                cfg.CreateMap<PlanFeatureFeatureProperty, v12.Property>();
                cfg.CreateMap<ProjectFeatureProperty, v12.Property>();
                cfg.CreateMap<BreaklineFeatureProperty, v12.Property>();
                cfg.CreateMap<SurfaceFeatureProperty, v12.Property>();
                cfg.CreateMap<SurfacesFeatureProperty, v12.Property>();
            }).CreateMapper();

            return mapper.Map<v12.LandXML>(this);
        }
[System.Xml.Serialization.XmlElementAttribute("Roadways", typeof(Roadways), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Project", typeof(Project), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PlanFeatures", typeof(PlanFeatures), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Units", typeof(Units), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Survey", typeof(Survey), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Surfaces", typeof(Surfaces), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PipeNetworks", typeof(PipeNetworks), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CgPoints", typeof(CgPoints), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Alignments", typeof(Alignments), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Application", typeof(Application), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Amendment", typeof(Amendment), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("CoordinateSystem", typeof(CoordinateSystem), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GradeModel", typeof(GradeModel), Order=0)]
        [System.Xml.Serialization.XmlAnyElementAttribute(Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Parcels", typeof(Parcels), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Monuments", typeof(Monuments), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FeatureDictionary", typeof(FeatureDictionary), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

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
                return !Equals(this.itemsField, null);
            }
        }
        public bool dateSpecified {
            get {
                return !Equals(this.dateField, null);
            }
        }
        public bool timeSpecified {
            get {
                return !Equals(this.timeField, null);
            }
        }
        public bool versionSpecified {
            get {
                return !Equals(this.versionField, null);
            }
        }
        public bool languageSpecified {
            get {
                return !Equals(this.languageField, null);
            }
        }
        public bool crcSpecified {
            get {
                return !Equals(this.crcField, null);
            }
        }
    }
}

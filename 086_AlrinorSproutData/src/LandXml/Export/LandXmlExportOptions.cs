using System;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using SproutHashCodeBuilder = Alrinor.Sprout.Utility.HashCodeBuilder<Alrinor.Sprout.Data.LandXml.Export.LandXmlExportOptions>;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    [Serializable]
    [MetadataType(typeof(LandXmlExportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    public sealed partial class LandXmlExportOptions : DomainObject, ILandXmlExportOptions
    {
        private bool m_allData;
        private bool m_pointsLinesAreas;
        private bool m_tpsData;
        private bool m_gnssData;
        private bool m_surfaces;
        private bool m_alignments;

        public bool AllData { get { return m_allData; } set { m_allData = value; } }
        public bool PointsLinesAreas { get { return m_pointsLinesAreas; } set { m_pointsLinesAreas = value; } }
        public bool TPSData { get { return m_tpsData; } set { m_tpsData = value; } }
        public bool GNSSData { get { return m_gnssData; } }
        public bool Surfaces { get { return m_surfaces; } set { m_surfaces = value; } }
        public bool Alignments { get { return m_alignments; } }

        public LandXmlExportOptions()
        {
            m_allData = true;
            m_pointsLinesAreas = true;
            m_tpsData = true;
            m_gnssData = true;
            m_surfaces = true;
            m_alignments = true;
#if OTHER_DOMAIN_VERSION
            OnCreated(this);
#endif
        }
    }
}

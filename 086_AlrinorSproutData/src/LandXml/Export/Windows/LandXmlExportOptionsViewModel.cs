using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Xml.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.LandXml.Export.Windows
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    [MetadataTypeAttribute(typeof (LandXmlExportOptionsMetadata))]
    public partial class LandXmlExportOptionsViewModel :
        SproutDomainViewModel, ILandXmlExportOptions
    {
        #region Fields

        private bool allData;
        private bool pointsLinesAreas;
        private bool tpsData;
        private bool surfaces;
        private bool gnssData;
        private bool alignments;

        #endregion

        #region Public properties

        public bool AllData
        {
            get
            {
                return this.allData;
            }
            set
            {
                if (!Equals(value, this.allData))
                {
                    this.allData = value;

                    this.RaisePropertyChangedEvent(() => this.AllData);

                    if(this.allData)
                    {
                        this.PointsLinesAreas = true;
                        this.TPSData = true;
                        this.Surfaces = true;
                    }
                }
            }
        }

        public bool PointsLinesAreas
        {
            get
            {
                return this.pointsLinesAreas;
            }
            set
            {
                if (!Equals(value, this.pointsLinesAreas))
                {
                    this.pointsLinesAreas = value;

                    this.RaisePropertyChangedEvent(() => this.PointsLinesAreas);

                    if (!this.pointsLinesAreas)
                    {
                        this.AllData = false;
                    }
                }
            }
        }

        public bool TPSData
        {
            get
            {
                return this.tpsData;
            }
            set
            {
                if (!Equals(value, this.tpsData))
                {
                    this.tpsData = value;

                    this.RaisePropertyChangedEvent(() => this.TPSData);

                    if (!this.tpsData)
                    {
                        this.AllData = false;
                    }
                }
            }
        }

        #endregion

        #region Other properties
        public bool GNSSData
        {
            get
            {
                return this.gnssData;
            }
        }

        public bool Surfaces
        {
            get
            {
                return this.surfaces;
            }
            set
            {
                if (!Equals(value, this.surfaces))
                {
                    this.surfaces = value;

                    this.RaisePropertyChangedEvent(() => this.Surfaces);

                    if (!this.surfaces)
                    {
                        this.AllData = false;
                    }
                }
            }
        }

        public bool Alignments
        {
            get
            {
                return this.alignments;
            }
        }
        #endregion

        #region Constructor

        protected LandXmlExportOptionsViewModel()
        {
            this.allData = true;
            this.pointsLinesAreas = true;
            this.tpsData = true;
            this.surfaces = true;
            this.gnssData = true;
            this.alignments = true;

#if OTHER_DOMAIN_VERSION
            InitializeInstance();
#endif
        }
        
        #endregion

        #region Overrides of Object

        public override string ToString()
        {
            return LandXmlExportOptionsViewModel.toString.Stringify(this);
        }

        #endregion

        #region Equals and GetHashCode implementation

        public bool Equals(LandXmlExportOptionsViewModel other)
        {
            return !ReferenceEquals(null, other) && (other.GetType() == this.GetType()) && equals.AreEqual(this, other);
        }

        public bool Equals(ILandXmlExportOptions other)
        {
            return LandXmlExportOptionsMetadata.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as LandXmlExportOptionsViewModel);
        }

        public override int GetHashCode()
        {
            return hashCode.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        private static readonly ToStringBuilder<LandXmlExportOptionsViewModel> toString =
            new ToStringBuilder<LandXmlExportOptionsViewModel>().IncludeAllPublic().Compile();

        private static readonly EqualsBuilder<LandXmlExportOptionsViewModel> equals =
            new EqualsBuilder<LandXmlExportOptionsViewModel>()
                .Include(x => x.AllData)
                .Include(x => x.PointsLinesAreas)
                .Include(x => x.TPSData)
                .Include(x => x.GNSSData)
                .Include(x => x.Surfaces)
                .Include(x => x.Alignments)
                .Compile();

        private static readonly HashCodeBuilder<LandXmlExportOptionsViewModel> hashCode =
            new HashCodeBuilder<LandXmlExportOptionsViewModel>()
                .Include(x => x.AllData)
                .Include(x => x.PointsLinesAreas)
                .Include(x => x.TPSData)
                .Include(x => x.GNSSData)
                .Include(x => x.Surfaces)
                .Include(x => x.Alignments)
                .Compile();

        #endregion Equals and GetHashCode implementation
    }
}

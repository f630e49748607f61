namespace Alrinor.Sprout.Data.LandXml.Import.Windows
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Utility;

    /// <summary>Represents a class LandXmlImportOptionsViewModel.</summary>
    [MetadataType(typeof(LandXmlImportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
    public partial class LandXmlImportOptionsViewModel : SproutDomainViewModel, ILandXmlImportOptions
    {
        /// <summary>The <see cref="ToStringBuilder{T}"/> for <see cref="LandXmlImportOptionsViewModel"/>.</summary>
        private static readonly ToStringBuilder<LandXmlImportOptionsViewModel> ToStringBuilder = 
            new ToStringBuilder<LandXmlImportOptionsViewModel>().IncludeAllPublic().Compile();

        /// <summary>The <see cref="EqualsBuilder{T}"/> for <see cref="LandXmlImportOptionsViewModel"/>.</summary>
        private static readonly EqualsBuilder<LandXmlImportOptionsViewModel> EqualsBuilder = new EqualsBuilder<LandXmlImportOptionsViewModel>()
            .Include(x => x.AllData)
            .Include(x => x.PointsLinesAreas)
            .Include(x => x.TPSData)
            .Include(x => x.GNSSData)
            .Include(x => x.Surfaces)
            .Include(x => x.Alignments)
            .Compile();

        /// <summary>The <see cref="HashCodeBuilder{T}"/> for <see cref="LandXmlImportOptionsViewModel"/>.</summary>
        private static readonly HashCodeBuilder<LandXmlImportOptionsViewModel> HashCodeBuilder = new HashCodeBuilder<LandXmlImportOptionsViewModel>()
            .Include(x => x.AllData)
            .Include(x => x.PointsLinesAreas)
            .Include(x => x.TPSData)
            .Include(x => x.GNSSData)
            .Include(x => x.Surfaces)
            .Include(x => x.Alignments)
            .Compile();

        /// <summary>The 'GNSSData' backing field for the <see cref="GNSSData"/> property.</summary>
        private bool gnssData;

        /// <summary>The 'Alignments' backing field for the <see cref="Alignments"/> property.</summary>
        private bool alignments;

        /// <summary>The 'AllData' backing field for the <see cref="AllData"/> property.</summary>
        private bool allData;

        /// <summary>The 'PointsLinesAreas' backing field for the <see cref="PointsLinesAreas"/> property.</summary>
        private bool pointsLinesAreas;

        /// <summary>The 'TPSData' backing field for the <see cref="TPSData"/> property.</summary>
        private bool tpsData;

        /// <summary>The 'Surfaces' backing field for the <see cref="Surfaces"/> property.</summary>
        private bool surfaces;

        /// <summary>Initializes a new instance of the <see cref="LandXmlImportOptionsViewModel"/> class.</summary>
        protected LandXmlImportOptionsViewModel()
        {
            this.gnssData = true;
            this.alignments = true;
            this.allData = true;
            this.pointsLinesAreas = true;
            this.tpsData = true;
            this.surfaces = true;
            InitializeDomainObject(this);
        }

        /// <summary>Gets the value of the GNSSData property.</summary>
        public bool GNSSData
        {
            get
            {
                return this.gnssData;
            }

            set
            {
                if (object.Equals(value, this.gnssData))
                {
                    return;
                }

                this.gnssData = value;
                this.RaisePropertyChangedEvent(() => this.GNSSData);
            }
        }

        /// <summary>Gets the value of the Alignments property.</summary>
        public bool Alignments
        {
            get
            {
                return this.alignments;
            }

            set
            {
                if (object.Equals(value, this.alignments))
                {
                    return;
                }

                this.alignments = value;
                this.RaisePropertyChangedEvent(() => this.Alignments);
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return ToStringBuilder.Stringify(this);
        }

        /// <summary>Determines whether the specified LandXmlImportOptionsViewModel is equal to the current <see cref="LandXmlImportOptionsViewModel"/>.</summary>
        /// <param name="other">The other <see cref="LandXmlImportOptionsViewModel"/>.</param>
        /// <returns><c>True</c> if the specified LandXmlImportOptionsViewModel is equal to the current <see cref="LandXmlImportOptionsViewModel"/>; otherwise, <c>False</c>.</returns>
        public bool Equals(LandXmlImportOptionsViewModel other)
        {
            return other != null && this.GetType() == other.GetType() && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>Determines whether the specified <see cref="ILandXmlImportOptions"/> is equal to the current <see cref="LandXmlImportOptionsViewModel"/>.</summary>
        /// <param name="other">The other <see cref="ILandXmlImportOptions"/>.</param>
        /// <returns><c>True</c> if the specified <see cref="ILandXmlImportOptions"/> is equal to the current <see cref="LandXmlImportOptionsViewModel"/>; otherwise, <c>False</c>.</returns>
        public bool Equals(ILandXmlImportOptions other)
        {
            return LandXmlImportOptionsMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return this.Equals(obj as LandXmlImportOptionsViewModel);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>Gets the value of the AllData property.</summary>
        public bool AllData
        {
            get
            {
                return this.allData;
            }

            set
            {
                if (object.Equals(value, this.allData))
                {
                    return;
                }

                this.allData = value;
                this.RaisePropertyChangedEvent(() => this.AllData);
                if (!this.allData)
                {
                    return;
                }

                this.PointsLinesAreas = true;
                this.TPSData = true;
                this.Surfaces = true;
            }
        }

        /// <summary>Gets the value of the PointsLinesAreas property.</summary>
        public bool PointsLinesAreas
        {
            get
            {
                return this.pointsLinesAreas;
            }

            set
            {
                if (object.Equals(value, this.pointsLinesAreas))
                {
                    return;
                }

                this.pointsLinesAreas = value;
                this.RaisePropertyChangedEvent(() => this.PointsLinesAreas);
                if (!this.pointsLinesAreas)
                {
                    this.AllData = false;
                }
            }
        }

        /// <summary>Gets the value of the TPSData property.</summary>
        public bool TPSData
        {
            get
            {
                return this.tpsData;
            }

            set
            {
                if (object.Equals(value, this.tpsData))
                {
                    return;
                }

                this.tpsData = value;
                this.RaisePropertyChangedEvent(() => this.TPSData);
                if (!this.tpsData)
                {
                    this.AllData = false;
                }
            }
        }

        /// <summary>Gets the value of the Surfaces property.</summary>
        public bool Surfaces
        {
            get
            {
                return this.surfaces;
            }

            set
            {
                if (object.Equals(value, this.surfaces))
                {
                    return;
                }

                this.surfaces = value;
                this.RaisePropertyChangedEvent(() => this.Surfaces);
                if (!this.surfaces)
                {
                    this.AllData = false;
                }
            }
        }
    }
}

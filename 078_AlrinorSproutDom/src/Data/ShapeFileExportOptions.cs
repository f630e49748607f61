using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry.Contracts;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Data
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ShapeFileExportOptionsMetadata))]
    public sealed class ShapeFileExportOptions
       : DomainObject
       , IShapeFileExportOptions
       , IEquatable<IShapeFileExportOptions>
       , IEquatable<ShapeFileExportOptions>
    {
        private static readonly EqualsBuilder<ShapeFileExportOptions> EqualsBuilder = new EqualsBuilder<ShapeFileExportOptions>()
            .Include(o => o.DimensionKind)
            .Include(o => o.IncludeLinesAreas)
            .Include(o => o.IncludeLinesAreasCode)
            .Include(o => o.IncludeLinesAreasCodeDescription)
            .Include(o => o.IncludeLinesAreasCodeGroup)
            .Include(o => o.IncludeLinesAreasCodeAttributes)
            .Include(o => o.IncludeLinesAreasLength)
            .Include(o => o.IncludeLinesAreasPointCount)
            .Include(o => o.IncludeLinesAreasDateTime)
            .Include(o => o.IncludePoints)
            .Include(o => o.IncludePointsCode)
            .Include(o => o.IncludePointsCodeDescription)
            .Include(o => o.IncludePointsCodeGroup)
            .Include(o => o.IncludePointsCodeInformation)
            .Include(o => o.IncludePointsCodeAttributes)
            .Include(o => o.IncludePointsAnnotations)
            .Include(o => o.IncludePointsCoordinateQuality)
            .Include(o => o.IncludePointsStandardDeviation)
            .Include(o => o.IncludePointsDateTime)
            .Compile();

        private static readonly HashCodeBuilder<ShapeFileExportOptions> HashCodeBuilder = new HashCodeBuilder<ShapeFileExportOptions>()
            .Include(o => o.DimensionKind)
            .Include(o => o.IncludeLinesAreas)
            .Include(o => o.IncludeLinesAreasCode)
            .Include(o => o.IncludeLinesAreasCodeDescription)
            .Include(o => o.IncludeLinesAreasCodeGroup)
            .Include(o => o.IncludeLinesAreasCodeAttributes)
            .Include(o => o.IncludeLinesAreasLength)
            .Include(o => o.IncludeLinesAreasPointCount)
            .Include(o => o.IncludeLinesAreasDateTime)
            .Include(o => o.IncludePoints)
            .Include(o => o.IncludePointsCode)
            .Include(o => o.IncludePointsCodeDescription)
            .Include(o => o.IncludePointsCodeGroup)
            .Include(o => o.IncludePointsCodeInformation)
            .Include(o => o.IncludePointsCodeAttributes)
            .Include(o => o.IncludePointsAnnotations)
            .Include(o => o.IncludePointsCoordinateQuality)
            .Include(o => o.IncludePointsStandardDeviation)
            .Include(o => o.IncludePointsDateTime)
            .Compile();

        [DataMember(Name = "dk")]
        private DimensionKind dimensionKind;

        [DataMember(Name = "la")]
        private bool includeLinesAreas;

        [DataMember(Name = "lac")]
        private bool includeLinesAreasCode;

        [DataMember(Name = "lacd")]
        private bool includeLinesAreasCodeDescription;

        [DataMember(Name = "lacg")]
        private bool includeLinesAreasCodeGroup;

        [DataMember(Name = "laca")]
        private bool includeLinesAreasCodeAttributes;

        [DataMember(Name = "lal")]
        private bool includeLinesAreasLength;

        [DataMember(Name = "lapc")]
        private bool includeLinesAreasPointCount;

        [DataMember(Name = "ladt")]
        private bool includeLinesAreasDateTime;

        [DataMember(Name = "p")]
        private bool includePoints;

        [DataMember(Name = "pc")]
        private bool includePointsCode;

        [DataMember(Name = "pcd")]
        private bool includePointsCodeDescription;

        [DataMember(Name = "pcg")]
        private bool includePointsCodeGroup;

        [DataMember(Name = "pci")]
        private bool includePointsCodeInformation;

        [DataMember(Name = "pca")]
        private bool includePointsCodeAttributes;

        [DataMember(Name = "pcann")]
        private bool includePointsAnnotations;

        [DataMember(Name = "pcq")]
        private bool includePointsCoordinateQuality;

        [DataMember(Name = "psd")]
        private bool includePointsStandardDeviation;

        [DataMember(Name = "pdt")]
        private bool includePointsDateTime;

        public ShapeFileExportOptions()
        {
            this.dimensionKind = DimensionKind.XYH;

            this.includeLinesAreas = true;
            this.includeLinesAreasCode = true;
            this.includeLinesAreasCodeDescription = true;
            this.includeLinesAreasCodeGroup = true;
            this.includeLinesAreasCodeAttributes = true;
            this.includeLinesAreasLength = true;
            this.includeLinesAreasPointCount = true;
            this.includeLinesAreasDateTime = true;

            this.includePoints = true;
            this.includePointsCode = true;
            this.includePointsCodeDescription = true;
            this.includePointsCodeGroup = true;
            this.includePointsCodeInformation = true;
            this.includePointsCodeAttributes = true;
            this.includePointsAnnotations = true;
            this.includePointsCoordinateQuality = true;
            this.includePointsStandardDeviation = true;
            this.includePointsDateTime = true;
        }

        public ShapeFileExportOptions(ShapeFileExportOptions other)
        {
            this.dimensionKind = DimensionKind.XYH;

            this.includeLinesAreas = true;
            this.includeLinesAreasCode = true;
            this.includeLinesAreasCodeDescription = true;
            this.includeLinesAreasCodeGroup = true;
            this.includeLinesAreasCodeAttributes = true;
            this.includeLinesAreasLength = true;
            this.includeLinesAreasPointCount = true;
            this.includeLinesAreasDateTime = true;

            this.includePoints = true;
            this.includePointsCode = true;
            this.includePointsCodeDescription = true;
            this.includePointsCodeGroup = true;
            this.includePointsCodeInformation = true;
            this.includePointsCodeAttributes = true;
            this.includePointsAnnotations = true;
            this.includePointsCoordinateQuality = true;
            this.includePointsStandardDeviation = true;
            this.includePointsDateTime = true;

            this.CloneFrom(other);
        }

        public DimensionKind DimensionKind
        {
            get { return this.dimensionKind; }
            set
            {
                ThrowIfReadOnly();
                this.dimensionKind = value;
            }
        }

        public bool IncludeLinesAreas
        {
            get { return this.includeLinesAreas; }
            set
            {
                ThrowIfReadOnly();
                this.includeLinesAreas = value;
            }
        }

        public bool IncludeLinesAreasCode
        {
            get { return this.includeLinesAreasCode; }
            set
            {
                ThrowIfReadOnly();
                this.includeLinesAreasCode = value;
            }
        }

        public bool IncludeLinesAreasCodeDescription
        {
            get { return this.includeLinesAreasCodeDescription; }
            set
            {
                ThrowIfReadOnly();
                this.includeLinesAreasCodeDescription = value;
            }
        }

        public bool IncludeLinesAreasCodeGroup
        {
            get { return this.includeLinesAreasCodeGroup; }
            set
            {
                ThrowIfReadOnly();
                this.includeLinesAreasCodeGroup = value;
            }
        }

        public bool IncludeLinesAreasCodeAttributes
        {
            get { return this.includeLinesAreasCodeAttributes; }
            set
            {
                ThrowIfReadOnly();
                this.includeLinesAreasCodeAttributes = value;
            }
        }

        public bool IncludeLinesAreasLength
        {
            get { return this.includeLinesAreasLength; }
            set
            {
                ThrowIfReadOnly();
                this.includeLinesAreasLength = value;
            }
        }

        public bool IncludeLinesAreasPointCount
        {
            get { return this.includeLinesAreasPointCount; }
            set
            {
                ThrowIfReadOnly();
                this.includeLinesAreasPointCount = value;
            }
        }

        public bool IncludeLinesAreasDateTime
        {
            get { return this.includeLinesAreasDateTime; }
            set
            {
                ThrowIfReadOnly();
                this.includeLinesAreasDateTime = value;
            }
        }

        public bool IncludePoints
        {
            get { return this.includePoints; }
            set
            {
                ThrowIfReadOnly();
                this.includePoints = value;
            }
        }

        public bool IncludePointsCode
        {
            get { return this.includePointsCode; }
            set
            {
                ThrowIfReadOnly();
                this.includePointsCode = value;
            }
        }

        public bool IncludePointsCodeDescription
        {
            get { return this.includePointsCodeDescription; }
            set
            {
                ThrowIfReadOnly();
                this.includePointsCodeDescription = value;
            }
        }

        public bool IncludePointsCodeGroup
        {
            get { return this.includePointsCodeGroup; }
            set
            {
                ThrowIfReadOnly();
                this.includePointsCodeGroup = value;
            }
        }

        public bool IncludePointsCodeInformation
        {
            get { return this.includePointsCodeInformation; }
            set
            {
                ThrowIfReadOnly();
                this.includePointsCodeInformation = value;
            }
        }

        public bool IncludePointsCodeAttributes
        {
            get { return this.includePointsCodeAttributes; }
            set
            {
                ThrowIfReadOnly();
                this.includePointsCodeAttributes = value;
            }
        }

        public bool IncludePointsAnnotations
        {
            get { return this.includePointsAnnotations; }
            set
            {
                ThrowIfReadOnly();
                this.includePointsAnnotations = value;
            }
        }

        public bool IncludePointsCoordinateQuality
        {
            get { return this.includePointsCoordinateQuality; }
            set
            {
                ThrowIfReadOnly();
                this.includePointsCoordinateQuality = value;
            }
        }

        public bool IncludePointsStandardDeviation
        {
            get { return this.includePointsStandardDeviation; }
            set
            {
                ThrowIfReadOnly();
                this.includePointsStandardDeviation = value;
            }
        }

        public bool IncludePointsDateTime
        {
            get { return this.includePointsDateTime; }
            set
            {
                ThrowIfReadOnly();
                this.includePointsDateTime = value;
            }
        }

        public bool Equals(ShapeFileExportOptions other)
        {
            if (other == null || other.GetType() != this.GetType())
                return false;

            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as ShapeFileExportOptions);
        }

        public bool Equals(IShapeFileExportOptions other)
        {
            return ShapeFileExportOptionsMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        public new ShapeFileExportOptions AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        public new ShapeFileExportOptions AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        public ShapeFileExportOptions CreateWritableClone()
        {
            return new ShapeFileExportOptions(this);
        }
    }
}

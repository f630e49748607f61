using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math; 

// This is generated code; any changes will be lost after build!

// ReSharper disable HeuristicUnreachableCode
namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Represents a bundle of export options holding a subset of options applicable for an export of Alrinor DBX data.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(DbxExportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class DbxExportOptions : GeneralExportOptions, IDbxExportOptions, IEquatable<DbxExportOptions>
    {
        /// <summary>
        /// The equals builder.
        /// </summary>
        private static readonly EqualsBuilder<DbxExportOptions> EqualsBuilder;

        /// <summary>
        /// The hash code builder.
        /// </summary>
        private static readonly HashCodeBuilder<DbxExportOptions> HashCodeBuilder;

        /// <summary>
        /// Whether to include lines and areas. Default true.
        /// </summary>
        [DataMember(Name = "la")]
        private bool includeLinesAreas;

        /// <summary>
        /// Whether to include points. Default true.
        /// </summary>
        [DataMember(Name = "p")]
        private bool includePoints;

        /// <summary>
        /// Whether to treat surfaces of type DesignSurface/ZoneSurface as DTMs.
        /// </summary>
        [DataMember(Name = "sd")]
        private bool surfacesAsDtm;

        /// <summary>
        /// Whether to include alignments.
        /// </summary>
        [DataMember(Name = "ia")]
        private bool includeAlignments;

        /// <summary>
        /// The kind of job to create.
        /// </summary>
        [DataMember(Name = "jk")]
        private DbxJobKind jobKind;

        /// <summary>
        /// Whether to include infrastructures.
        /// </summary>
        [DataMember(Name = "ii")]
        private bool includeInfrastructures;

        /// <summary>
        /// Whether to include material surfaces.
        /// </summary>
        [DataMember(Name = "ims")]
        private bool includeMaterialSurfaces;

        /// <summary>
        /// Whether to export also a *.gem file.
        /// </summary>
        [DataMember(Name = "g")]
        private bool writeGemFile;

        /// <summary>
        /// Whether to export georeferenced images as SRW files.
        /// </summary>
        [DataMember(Name = "gi")]
        private bool georeferencedImages;

        /// <summary>
        /// The point role categories
        /// </summary>
        [DataMember(Name = "prc")]
        private List<PointRoleCategory> pointRoleCategories;

        /// <summary>
        /// Initializes static members of the <see cref="DbxExportOptions"/> class.
        /// </summary>
        static DbxExportOptions()
        {
            EqualsBuilder = new EqualsBuilder<DbxExportOptions>()
                .Include(x => x.IncludeLinesAreas)
                .Include(x => x.IncludePoints)
                .Include(x => x.SurfacesAsDtm)
                .Include(x => x.IncludeAlignments)
                .Include(x => x.JobKind)
                .Include(x => x.IncludeInfrastructures)
                .Include(x => x.IncludeMaterialSurfaces)
                .Include(x => x.WriteGemFile)
                .Include(x => x.GeoreferencedImages)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<DbxExportOptions>()
                .Include(x => x.IncludeLinesAreas)
                .Include(x => x.IncludePoints)
                .Include(x => x.SurfacesAsDtm)
                .Include(x => x.IncludeAlignments)
                .Include(x => x.JobKind)
                .Include(x => x.IncludeInfrastructures)
                .Include(x => x.IncludeMaterialSurfaces)
                .Include(x => x.WriteGemFile)
                .Include(x => x.GeoreferencedImages)
                .Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbxExportOptions"/> class.
        /// </summary>
        public DbxExportOptions()
        {
            includeLinesAreas = true;
            includePoints = true;
            pointRoleCategories = new List<PointRoleCategory>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbxExportOptions"/> class as a clone of the specified instance.
        /// </summary>
        /// <param name="other">The instance to clone properties from.</param>
        public DbxExportOptions(DbxExportOptions other)
        {
            includeLinesAreas = true;
            includePoints = true;
            pointRoleCategories = new List<PointRoleCategory>();
            CloneFrom(other);
        }

        /// <summary>
        /// Whether to include lines and areas. Default true.
        /// </summary>
        public bool IncludeLinesAreas
        {
            get { return includeLinesAreas; }
            set
            {
                ThrowIfReadOnly();
                includeLinesAreas = value;
            }
        }

        /// <summary>
        /// Whether to include points. Default true.
        /// </summary>
        public bool IncludePoints
        {
            get { return includePoints; }
            set
            {
                ThrowIfReadOnly();
                includePoints = value;
            }
        }

        /// <summary>
        /// Whether to treat surfaces of type DesignSurface/ZoneSurface as DTMs.
        /// </summary>
        public bool SurfacesAsDtm
        {
            get { return surfacesAsDtm; }
            set
            {
                ThrowIfReadOnly();
                surfacesAsDtm = value;
            }
        }

        /// <summary>
        /// Whether to include alignments.
        /// </summary>
        public bool IncludeAlignments
        {
            get { return includeAlignments; }
            set
            {
                ThrowIfReadOnly();
                includeAlignments = value;
            }
        }

        /// <summary>
        /// The kind of job to create.
        /// </summary>
        public DbxJobKind JobKind
        {
            get { return jobKind; }
            set
            {
                ThrowIfReadOnly();
                jobKind = value;
            }
        }

        /// <summary>
        /// Whether to include infrastructures.
        /// </summary>
        public bool IncludeInfrastructures
        {
            get { return includeInfrastructures; }
            set
            {
                ThrowIfReadOnly();
                includeInfrastructures = value;
            }
        }

        /// <summary>
        /// Whether to include material surfaces.
        /// </summary>
        public bool IncludeMaterialSurfaces
        {
            get { return includeMaterialSurfaces; }
            set
            {
                ThrowIfReadOnly();
                includeMaterialSurfaces = value;
            }
        }

        /// <summary>
        /// Whether to export also a *.gem file.
        /// </summary>
        public bool WriteGemFile
        {
            get { return writeGemFile; }
            set
            {
                ThrowIfReadOnly();
                writeGemFile = value;
            }
        }

        /// <summary>
        /// Whether to export georeferenced images as SRW files.
        /// </summary>
        public bool GeoreferencedImages
        {
            get { return georeferencedImages; }
            set
            {
                ThrowIfReadOnly();
                georeferencedImages = value;
            }
        }

        /// <summary>
        /// The point role categories
        /// </summary>
        public List<PointRoleCategory> PointRoleCategories
        {
            get { return pointRoleCategories; }

            private set
            {
                ThrowIfReadOnly();
                pointRoleCategories = value;
            }
        }

        /// <summary>
        /// Indicates whether the current object equals to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns><c>true</c> if the current object is equal to the other parameter; otherwise, <c>false</c>. </returns>
        public bool Equals(DbxExportOptions other)
        {
            return base.Equals((GeneralExportOptions)other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as DbxExportOptions);
        }

        /// <summary>
        /// Determines whether the specified <see cref="IDbxExportOptions" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The other <see cref="IDbxExportOptions" /> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="IDbxExportOptions" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IDbxExportOptions other) { return DbxExportOptionsMetadata.AreEqual(this, other); }

        /// <summary>
        /// Hash function.
        /// </summary>
        /// <returns>A hash code for the current <see cref="DbxExportOptions"/>.</returns>
        public override int GetHashCode() { return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode()); }

        /// <summary>
        /// Sets this instance to read-only and then returns the same instance.
        /// </summary>
        /// <returns>The read-only version of this instance.</returns>
        public DbxExportOptions AsReadOnly() { MakeReadOnly(); return this; }

        /// <summary>
        /// Sets this instance makes it constant and then returns the same instance. A constants has the same signification of "read-only", 
        /// but causes the super class to throw a <see cref="NotSupportedException"/> instead of a <see cref="NotImplementedException"/> from <see cref="IDomainObject.CreateWritableClone"/>.
        /// </summary>
        /// <returns>The constant version of this instance.</returns>
        public DbxExportOptions AsConstant() { MakeConstant(); return this; }

        /// <summary>
        /// Creates a new, writable clone of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public DbxExportOptions CreateWritableClone() { return new DbxExportOptions(this); }
    }
}

/*
 * Adds a serialized DimensionKind to the general export options, with read-only and constant
 * guards and copying. Every Equals overload runs through EsriFileGeodatabaseExportOptionsMetadata,
 * while the hash code combines DimensionKind with the base hash.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// The options of an export to an Esri file geodatabase: the general export options and the
    /// dimension kind of the written geometries.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(EsriFileGeodatabaseExportOptionsMetadata))]
    public sealed class EsriFileGeodatabaseExportOptions : GeneralExportOptions, IEsriFileGeodatabaseExportOptions, IEquatable<EsriFileGeodatabaseExportOptions>
    {
        /// <summary>
        /// Only DimensionKind is hashed here. The base class hash, passed as the seed, covers the
        /// inherited options.
        /// </summary>
        private static readonly HashCodeBuilder<EsriFileGeodatabaseExportOptions> HashCodeBuilder =
            new HashCodeBuilder<EsriFileGeodatabaseExportOptions>().Include(x => x.DimensionKind);

        /// <summary>
        /// dk is the name stored in serialized data. Changing it stops existing data from mapping
        /// to this field.
        /// </summary>
        [DataMember(Name = "dk")]
        private DimensionKind dimensionKind;

        public EsriFileGeodatabaseExportOptions()
        {
        }

        public EsriFileGeodatabaseExportOptions(EsriFileGeodatabaseExportOptions other)
        {
            CloneFrom(other);
        }

        public DimensionKind DimensionKind
        {
            get { return dimensionKind; }
            set
            {
                // Checked before assigning, so a read-only or constant instance keeps its value.
                ThrowIfReadOnly();
                dimensionKind = value;
            }
        }

        public bool Equals(EsriFileGeodatabaseExportOptions other) => EsriFileGeodatabaseExportOptionsMetadata.AreEqual(this, other);

        public bool Equals(IEsriFileGeodatabaseExportOptions other) => EsriFileGeodatabaseExportOptionsMetadata.AreEqual(this, other);

        /// <summary>
        /// Goes through the interface overload, so an object of another class that implements the
        /// interface can compare equal.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as IEsriFileGeodatabaseExportOptions);

        public override int GetHashCode() => HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());

        /// <summary>
        /// Freezes this instance and returns it rather than a copy. CreateWritableClone gives an
        /// editable one.
        /// </summary>
        public EsriFileGeodatabaseExportOptions AsReadOnly() { MakeReadOnly(); return this; }

        public EsriFileGeodatabaseExportOptions AsConstant() { MakeConstant(); return this; }

        public EsriFileGeodatabaseExportOptions CreateWritableClone() => new EsriFileGeodatabaseExportOptions(this);
    }
}

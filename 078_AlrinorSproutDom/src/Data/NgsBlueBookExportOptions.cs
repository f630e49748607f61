using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>An options type for exporting NGS Blue Book data.</summary>
    [MetadataType(typeof(NgsBlueBookExportOptionsMetadata))]
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class NgsBlueBookExportOptions : DomainObject, INgsBlueBookExportOptions, IDataOptions, IMetadataProvider, IEquatable<INgsBlueBookExportOptions>, IEquatable<NgsBlueBookExportOptions>
    {
        /// <summary>The backing field for the <see cref="StationNameKind"/> property.</summary>
        [DataMember(Name = "snk")]
        private NgsStationNameKind _stationNameKind;
        /// <summary>The backing field for the <see cref="JobCode"/> property.</summary>
        [DataMember(Name = "jc")]
        private string _jobCode;
        /// <summary>The backing field for the <see cref="ProcessingAgencyCode"/> property.</summary>
        [DataMember(Name = "pac")]
        private string _processingAgencyCode;
        /// <summary>The backing field for the <see cref="ProcessingDateTime"/> property.</summary>
        [DataMember(Name = "padt")]
        private DateTime _processingDateTime;
        /// <summary>The backing field for the <see cref="ExportBFile"/> property.</summary>
        [DataMember(Name = "ebf")]
        private bool _exportBFile;
        /// <summary>The backing field for the <see cref="LaunchBFileEditor"/> property.</summary>
        [DataMember(Name = "lbfe")]
        private bool _launchBFileEditor;

        /// <summary>Initializes a new instance of the <see cref="NgsBlueBookExportOptions"/> class.</summary>
        public NgsBlueBookExportOptions() { StationNameKind = NgsStationNameKind.PointId; ProcessingDateTime = DateTime.Now; }

        /// <summary>Initializes a new instance of the <see cref="NgsBlueBookExportOptions"/> class.</summary>
        /// <param name="other">The instance to be cloned.</param>
        public NgsBlueBookExportOptions(NgsBlueBookExportOptions other) : this() { CloneFrom(other); }

        /// <summary>Gets or sets the StationNameKind value.</summary>
        public NgsStationNameKind StationNameKind { get { return this._stationNameKind; } set { this.ThrowIfReadOnly(); this._stationNameKind = value; } }
        /// <summary>Gets or sets the JobCode value.</summary>
        public string JobCode { get { return this._jobCode; } set { this.ThrowIfReadOnly(); this._jobCode = value; } }
        /// <summary>Gets or sets the ProcessingAgencyCode value.</summary>
        public string ProcessingAgencyCode { get { return this._processingAgencyCode; } set { this.ThrowIfReadOnly(); this._processingAgencyCode = value; } }
        /// <summary>Gets or sets the ProcessingDateTime value.</summary>
        public DateTime ProcessingDateTime { get { return this._processingDateTime; } set { this.ThrowIfReadOnly(); this._processingDateTime = value; } }
        /// <summary>Gets or sets the ExportBFile value.</summary>
        public bool ExportBFile { get { return this._exportBFile; } set { this.ThrowIfReadOnly(); this._exportBFile = value; } }
        /// <summary>Gets or sets the LaunchBFileEditor value.</summary>
        public bool LaunchBFileEditor { get { return this._launchBFileEditor; } set { this.ThrowIfReadOnly(); this._launchBFileEditor = value; } }

        /// <summary>Determines whether this instance and another specified <see cref="NgsBlueBookExportOptions"/> object have the same value.</summary>
        /// <param name="other">The <see cref="NgsBlueBookExportOptions"/> to compare to this instance.</param>
        /// <returns>true if the value of the <paramref name="other"/> parameter is the same as the value of this instance; otherwise, false.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Generated code. Arguments cannot be null if boolean comparison is not backed by a custom Equals implementation.")]
        public bool Equals(NgsBlueBookExportOptions other)
        {
            if ((object)other == null || other.GetType() != this.GetType())
                return false;

            return EqualsBuilder.AreEqual(this, other);
        }
        /// <summary>Determines whether this instance and a specified object, which must also be a <see cref="NgsBlueBookExportOptions"/> object, have the same value.</summary>
        /// <param name="obj">The <see cref="NgsBlueBookExportOptions"/> to compare to this instance.</param>
        /// <returns>true if the value of the <paramref name="obj"/> parameter is a <see cref="NgsBlueBookExportOptions"/> object and its value is the same as the value of this instance; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as NgsBlueBookExportOptions);
        }
        /// <summary>Determines whether this instance and another specified <see cref="INgsBlueBookExportOptions"/> object have the same value.</summary>
        /// <param name="other">The <see cref="NgsBlueBookExportOptions"/> to compare to this instance.</param>
        /// <returns>true if the value of the <paramref name="other"/> parameter is the same as the value of this instance; otherwise, false.</returns>
        public bool Equals(INgsBlueBookExportOptions other) { return NgsBlueBookExportOptionsMetadata.AreEqual(this, other); }

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>Marks the current instance as read-only, and returns itself as an instance of the read-only type.</summary>
        /// <returns>The current instance, as an instance of the read-only type.</returns>
        public NgsBlueBookExportOptions AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }
        /// <summary>Marks the current instance as a constant, and returns itself as an instance of the read-only type.</summary>
        /// <returns>The current instance, as an instance of the read-only type.</returns>
        public NgsBlueBookExportOptions AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        /// <summary>Creates a writable clone of the current instance.</summary>
        /// <returns>A writable clone of the current instance.</returns>
        public NgsBlueBookExportOptions CreateWritableClone()
        {
            return new NgsBlueBookExportOptions(this);
        }

        /// <summary>The equality comparer over all option values.</summary>
        private static readonly EqualsBuilder<NgsBlueBookExportOptions> EqualsBuilder = new EqualsBuilder<NgsBlueBookExportOptions>()
            .Include(x => x.StationNameKind)
            .Include(x => x.JobCode)
            .Include(x => x.ProcessingAgencyCode)
            .Include(x => x.ProcessingDateTime)
            .Include(x => x.ExportBFile)
            .Include(x => x.LaunchBFileEditor)
            .Compile();

        /// <summary>The hash code calculator over all option values.</summary>
        private static readonly HashCodeBuilder<NgsBlueBookExportOptions> HashCodeBuilder = new HashCodeBuilder<NgsBlueBookExportOptions>()
            .Include(x => x.StationNameKind)
            .Include(x => x.JobCode)
            .Include(x => x.ProcessingAgencyCode)
            .Include(x => x.ProcessingDateTime)
            .Include(x => x.ExportBFile)
            .Include(x => x.LaunchBFileEditor)
            .Compile();
    }
}

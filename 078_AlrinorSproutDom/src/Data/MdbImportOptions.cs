using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Options to use during mdb/gser import.
    /// </summary>
    [Serializable]
    [GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    [MetadataType( typeof( MdbImportOptionsMetadata ) )]
    public sealed class MdbImportOptions :
        DomainObject,
        IMdbImportOptions,
        IEquatable<IMdbImportOptions>,
        IEquatable<MdbImportOptions>
    {
        [DataMember( Name = "dp" )]
        private Boolean importDeletedPoints;

        [DataMember( Name = "mi" )]
        private Boolean mergeIntervals;

        [DataMember( Name = "ecpa" )]
        private Boolean enforceCopyPredefinedAntennas;

        [DataMember( Name = "dfk" )]
        private DataFilterKind dataFilterKind;

        [DataMember( Name = "sdt" )]
        private DateTime startDateTime;

        [DataMember( Name = "edt" )]
        private DateTime endDateTime;

        private static EqualsBuilder<MdbImportOptions> EqualsBuilder;
        private static HashCodeBuilder<MdbImportOptions> HashCodeBuilder;

        static MdbImportOptions()
        {
            HashCodeBuilder = new HashCodeBuilder<MdbImportOptions>()
                .Include( x => x.ImportDeletedPoints )
                .Include( x => x.MergeIntervals )
                .Include( x => x.EnforceCopyPredefinedAntennas )
                .Include( x => x.DataFilterKind )
                .Include( x => x.StartDateTime )
                .Include( x => x.EndDateTime )
                .Compile();
            EqualsBuilder = new EqualsBuilder<MdbImportOptions>()
                .Include( x => x.ImportDeletedPoints )
                .Include( x => x.MergeIntervals )
                .Include( x => x.EnforceCopyPredefinedAntennas )
                .Include( x => x.DataFilterKind )
                .Include( x => x.StartDateTime )
                .Include( x => x.EndDateTime )
                .Compile();
        }

        public MdbImportOptions()
        {
            importDeletedPoints = true;
            startDateTime = DateTime.MinValue;
            endDateTime = DateTime.MinValue;
        }

        public MdbImportOptions( MdbImportOptions other )
        {
            importDeletedPoints = true;
            startDateTime = DateTime.MinValue;
            endDateTime = DateTime.MinValue;
            this.CloneFrom( other );
        }


        public Boolean ImportDeletedPoints
        {
            get { return importDeletedPoints; }
            set { this.ThrowIfReadOnly(); importDeletedPoints = value; }
        }

        public Boolean MergeIntervals
        {
            get { return mergeIntervals; }
            set { this.ThrowIfReadOnly(); mergeIntervals = value; }
        }

        public Boolean EnforceCopyPredefinedAntennas
        {
            get { return enforceCopyPredefinedAntennas; }
            set { this.ThrowIfReadOnly(); enforceCopyPredefinedAntennas = value; }
        }

        public DataFilterKind DataFilterKind
        {
            get { return dataFilterKind; }
            set { this.ThrowIfReadOnly(); dataFilterKind = value; }
        }

        public DateTime StartDateTime
        {
            get { return startDateTime; }
            set { this.ThrowIfReadOnly(); startDateTime = value; }
        }

        public DateTime EndDateTime
        {
            get { return endDateTime; }
            set { this.ThrowIfReadOnly(); endDateTime = value; }
        }

        public Boolean Equals( MdbImportOptions other )
        {
            return other != null && other.GetType() == GetType() && EqualsBuilder.AreEqual( this, other );
        }

        public override Boolean Equals( Object obj )
        {
            return Equals( obj as MdbImportOptions );
        }

        public Boolean Equals( IMdbImportOptions other )
        {
            return MdbImportOptionsMetadata.AreEqual( this, other );
        }

        public override Int32 GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode( this, GetType().GetHashCode() );
        }

        public MdbImportOptions AsReadOnly()
        {
            MakeReadOnly(); return this;
        }

        public MdbImportOptions AsConstant()
        {
            MakeConstant(); return this;
        }

        public MdbImportOptions CreateWritableClone()
        {
            return new MdbImportOptions( this );
        }
    }
}

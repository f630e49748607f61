namespace Alrinor.Sprout.Dom
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    #region JobResult

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof (JobResultMetadata))]
    public abstract class JobResult : Result, IJobResult, IEquatable<IJobResult>, IEquatable<JobResult>
    {
        #region Fields

        [DataMember (Name = "jrs")]
        private JobResultState state;

        [DataMember (Name = "jid")]
        private Guid jobId;

        [DataMember (Name = "aid")]
        private Guid assetId;

        [DataMember (Name = "jrk")]
        private string jobResultKey;

        [DataMember (Name = "js")]
        private DateTime jobStarted;

        [DataMember (Name = "jd")]
        private TimeSpan jobDuration;

        [DataMember (Name = "hn")]
        private string hostName;

        [DataMember (Name = "hv")]
        private VersionInfo hostVersion;

        #endregion Fields

        #region Constructors

        protected JobResult()
        {
        }

        protected JobResult(JobResult other)
        {
            CloneFrom(other);
        }

        #endregion Constructors

        #region Properties

        public JobResultState State
        {
            get { return state; }
            set
            {
                ThrowIfReadOnly();
                state = value;
            }
        }

        public Guid JobId
        {
            get { return jobId; }
            set
            {
                ThrowIfReadOnly();
                jobId = value;
            }
        }

        public Guid AssetId
        {
            get { return assetId; }
            set
            {
                ThrowIfReadOnly();
                assetId = value;
            }
        }

        public string JobResultKey
        {
            get { return jobResultKey; }
            set
            {
                ThrowIfReadOnly();
                jobResultKey = value;
            }
        }

        public DateTime JobStarted
        {
            get { return jobStarted; }
            set
            {
                ThrowIfReadOnly();
                jobStarted = value;
            }
        }

        public TimeSpan JobDuration
        {
            get { return jobDuration; }
            set
            {
                ThrowIfReadOnly();
                jobDuration = value;
            }
        }

        public string HostName
        {
            get { return hostName; }
            set
            {
                ThrowIfReadOnly();
                hostName = value;
            }
        }

        public VersionInfo HostVersion
        {
            get { return hostVersion; }
            set
            {
                ThrowIfReadOnly();
                hostVersion = value;
            }
        }

        #endregion Properties

        #region Equality Members

        public bool Equals(JobResult other)
        {
            return !ReferenceEquals(null, other) && base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as JobResult);
        }

        public bool Equals(IJobResult other)
        {
            return JobResultMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        #endregion Equality Members

        #region Class data

        private static EqualsBuilder<JobResult> EqualsBuilder;
        private static HashCodeBuilder<JobResult> HashCodeBuilder;

        #endregion Class data
    }

    #endregion JobResult
}

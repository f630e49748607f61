namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Report Persistence Setting.
    /// </summary>
    [MetadataType(typeof(ReportSettingsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public class ReportSettings : PersistenceSettings, IReportSettings, IMetadataProvider, IEquatable<IReportSettings>, IEquatable<ReportSettings>
    {
        [DataMember(Name = "hdr")]
        private string reportHeader;

        private static readonly ReportSettings DefaultSettingsField;

        private static EqualsBuilder<ReportSettings> EqualsBuilder;

        private static HashCodeBuilder<ReportSettings> HashCodeBuilder;

        /// <summary>
        /// Gets the default settings.
        /// </summary>
        public static ReportSettings Default
        {
            get { return DefaultSettingsField; }
        }

        /// <inheritdoc/>
        public override string SettingsKey
        {
            get
            {
                return "report";
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportSettings"/> class.
        /// </summary>
        public ReportSettings()
        {
            reportHeader = "";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportSettings"/> class by cloning an existing instance.
        /// </summary>
        /// <param name="other">The instance to clone.</param>
        public ReportSettings(ReportSettings other)
        {
            reportHeader = "";
            this.CloneFrom(other);
        }

        /// <inheritdoc cref="IReportSettings.ReportHeader" />
        public string ReportHeader
        {
            get
            {
                return reportHeader;
            }

            set
            {
                ThrowIfReadOnly();
                reportHeader = value;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="ReportSettings"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The instance to compare.</param>
        /// <returns>true if the specified sprout is equal to this instance; otherwise, false.</returns>
        public bool Equals(ReportSettings other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as ReportSettings);
        }

        /// <summary>
        /// Determines whether the specified <see cref="IReportSettings"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The instance to compare.</param>
        /// <returns>true if the specified sprout is equal to this instance; otherwise, false.</returns>
        public bool Equals(IReportSettings other)
        {
            return ReportSettingsMetadata.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Makes the settings read-only and returns this instance.
        /// </summary>
        public ReportSettings AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Makes the settings constant and returns this instance.
        /// </summary>
        public ReportSettings AsConstant()
        {
            MakeConstant();

            return this;
        }

        static ReportSettings()
        {
            var a = default(ParameterExpression);
            var commonLightingSettingsEqualsBuilder = new EqualsBuilder<ReportSettings>();

            a = Expression.Parameter(typeof(ReportSettings), "a");
            var equalsExpression0 = Expression.Lambda<System.Func<ReportSettings, string>>(
                Expression.Property(a, typeof(ReportSettings).GetMethod("get_ReportHeader")), a);

            EqualsBuilder = commonLightingSettingsEqualsBuilder.Include(equalsExpression0).Compile();

            var commonLightingSettingsHashCodeBuilder = new HashCodeBuilder<ReportSettings>();

            a = Expression.Parameter(typeof(ReportSettings), "a");
            var hashCodeExpression0 = Expression.Lambda<System.Func<ReportSettings, string>>(
                Expression.Property(a, typeof(ReportSettings).GetMethod("get_ReportHeader")), a);

            HashCodeBuilder = commonLightingSettingsHashCodeBuilder.Include(hashCodeExpression0).Compile();
            DefaultSettingsField = (new ReportSettings()).AsReadOnly();
        }
    }
}

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Standard project settings for new projects.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ProjectSettingsMetadata))]
    public class ProjectSettings : PersistenceSettings, IProjectSettings, IMetadataProvider, IEquatable<IProjectSettings>, IEquatable<ProjectSettings>
    {
        private static readonly ProjectSettings DefaultSettingsField;

        private static EqualsBuilder<ProjectSettings> EqualsBuilder;
        private static HashCodeBuilder<ProjectSettings> HashCodeBuilder;
        [DataMember(Name = "us")]
        private IUnitSettings unitSettings;
        [DataMember(Name = "css")]
        private ICoordinateSystemSettings coordinateSystemSettings;
        [DataMember(Name = "fcs")]
        private IFeatureCodingSettings featureCodingSettings;
        [DataMember(Name = "ccs")]
        private ICADConversionSettings cADConversionSettings;
        [DataMember(Name = "rea")]
        private bool reverseEastAxis;
        [DataMember(Name = "rna")]
        private bool reverseNorthAxis;
        [DataMember(Name = "teleprj")]
        private string telematicsProject;
        [DataMember(Name = "cfdk")]
        private CutFillDefinitionKind cutFillDefinitionKind;
        [DataMember(Name = "adk")]
        private DimensionKind arcDimensionKind;
        [DataMember(Name = "gvrss")]
        private IGNSSVRSSettings gNSSVRSSettings;
        public static ProjectSettings Default => DefaultSettingsField;
        public override string SettingsKey => "prj";
        public ProjectSettings()
        {
            unitSettings = new UnitSettings();
            coordinateSystemSettings = new CoordinateSystemSettings();
            featureCodingSettings = new FeatureCodingSettings();
            cADConversionSettings = new CADConversionSettings();
            arcDimensionKind = DimensionKind.XY;
            gNSSVRSSettings = new GNSSVRSSettings();
        }

        public ProjectSettings(ProjectSettings other)
        {
            unitSettings = new UnitSettings();
            coordinateSystemSettings = new CoordinateSystemSettings();
            featureCodingSettings = new FeatureCodingSettings();
            cADConversionSettings = new CADConversionSettings();
            arcDimensionKind = DimensionKind.XY;
            gNSSVRSSettings = new GNSSVRSSettings();

            CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets the unit settings.
        /// </summary>
        public IUnitSettings UnitSettings
        {
            get
            {
                return unitSettings;
            }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                unitSettings = value;
            }
        }

        public ICoordinateSystemSettings CoordinateSystemSettings
        {
            get
            {
                return coordinateSystemSettings;
            }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                coordinateSystemSettings = value;
            }
        }

        public IFeatureCodingSettings FeatureCodingSettings
        {
            get
            {
                return featureCodingSettings;
            }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                featureCodingSettings = value;
            }
        }
        public ICADConversionSettings CADConversionSettings
        {
            get
            {
                return cADConversionSettings;
            }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                cADConversionSettings = value;
            }
        }
        public bool ReverseEastAxis
        {
            get
            {
                return reverseEastAxis;
            }
            set
            {
                ThrowIfReadOnly();
                reverseEastAxis = value;
            }
        }
        public bool ReverseNorthAxis
        {
            get
            {
                return reverseNorthAxis;
            }
            set
            {
                ThrowIfReadOnly();
                reverseNorthAxis = value;
            }
        }
        public string TelematicsProject
        {
            get
            {
                return telematicsProject;
            }
            set
            {
                ThrowIfReadOnly();
                telematicsProject = value;
            }
        }
        /// <summary>
        /// Gets or sets the cut fill definition kind.
        /// </summary>
        /// <value>The cut fill definition kind.</value>
        public CutFillDefinitionKind CutFillDefinitionKind
        {
            get
            {
                return cutFillDefinitionKind;
            }
            set
            {
                ThrowIfReadOnly();
                cutFillDefinitionKind = value;
            }
        }
        public DimensionKind ArcDimensionKind
        {
            get
            {
                return arcDimensionKind;
            }
            set
            {
                ThrowIfReadOnly();
                arcDimensionKind = value;
            }
        }
        public IGNSSVRSSettings GNSSVRSSettings
        {
            get
            {
                return gNSSVRSSettings;
            }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                gNSSVRSSettings = value;
            }
        }

        /// <summary>
        /// Determines whether the specified ProjectSettings is equal to the current instance.
        /// </summary>
        /// <param name="other">The other ProjectSettings for comparison.</param>
        /// <returns><c>true</c> if both instances are equal, <c>false</c> otherwise.</returns>
        public bool Equals(ProjectSettings other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }
        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as ProjectSettings);
        }
        public bool Equals(IProjectSettings other)
        {
            return ProjectSettingsMetadata.AreEqual(this, other);
        }
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        public ProjectSettings AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
        public ProjectSettings AsConstant()
        {
            MakeConstant();
            return this;
        }
        static ProjectSettings()
        {
            DefaultSettingsField = new ProjectSettings().AsReadOnly();

            {
                var builder = new EqualsBuilder<ProjectSettings>();
                var p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, IUnitSettings>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_UnitSettings", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, ICoordinateSystemSettings>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_CoordinateSystemSettings", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, IFeatureCodingSettings>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_FeatureCodingSettings", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, ICADConversionSettings>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_CADConversionSettings", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, bool>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_ReverseEastAxis", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, bool>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_ReverseNorthAxis", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, string>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_TelematicsProject", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, CutFillDefinitionKind>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_CutFillDefinitionKind", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, DimensionKind>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_ArcDimensionKind", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, IGNSSVRSSettings>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_GNSSVRSSettings", new Type[] {  }))
                    , p));
                EqualsBuilder = builder.Compile();
            }

            {
                var builder = new HashCodeBuilder<ProjectSettings>();
                var p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, IUnitSettings>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_UnitSettings", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, ICoordinateSystemSettings>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_CoordinateSystemSettings", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, IFeatureCodingSettings>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_FeatureCodingSettings", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, ICADConversionSettings>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_CADConversionSettings", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, bool>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_ReverseEastAxis", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, bool>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_ReverseNorthAxis", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, string>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_TelematicsProject", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, CutFillDefinitionKind>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_CutFillDefinitionKind", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, DimensionKind>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_ArcDimensionKind", new Type[] {  }))
                    , p));
                p = Expression.Parameter(typeof(ProjectSettings), "x");
                builder = builder.Include(Expression.Lambda<Func<ProjectSettings, IGNSSVRSSettings>>(Expression.Property(p, typeof(ProjectSettings).GetMethod("get_GNSSVRSSettings", new Type[] {  }))
                    , p));
                HashCodeBuilder = builder.Compile();
            }
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using NLog;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    /// <summary>
    /// ProjectSettingsTemplate
    /// </summary>
    [Serializable]
    [MetadataType(typeof(ProjectSettingsTemplateMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class ProjectSettingsTemplate : PersistenceSettings, IProjectSettingsTemplate, IMetadataProvider, IEquatable<IProjectSettingsTemplate>, IEquatable<ProjectSettingsTemplate>
    {
        #region [ DataMembers Variables ]

        /// <summary>
        /// Serializable field CodeTableName
        /// </summary>
        [DataMember(Name = "ctn")]
        private string codeTableName;

        /// <summary>
        /// Serializable field CoordinateSystemName
        /// </summary>
        [DataMember(Name = "csn")]
        private string coordinateSystemName;

       /// <summary>
       /// Serializable field ProjectMetadata
       /// </summary>
       [DataMember(Name = "pm")]
       private Project.IProjectMetadata projectMetadata;

       /// <summary>
       /// Serializable field ProjectSettings
       /// </summary>
       [DataMember(Name = "ps")]
       private IProjectSettings projectSettings;

       /// <summary>
       /// Serializable field AdjustmentSettings
       /// </summary>
       [DataMember(Name = "as")]
       private IAdjustmentSettings adjustmentSettings;

       /// <summary>
       /// Serializable field TPSSettings
       /// </summary>
       [DataMember(Name = "ts")]
       private ITPSSettings tPSSettings;

       /// <summary>
       /// Serializable field GNSSSettings
       /// </summary>
       [DataMember(Name = "gs")]
       private IGNSSSettings gNSSSettings;

       /// <summary>
       /// Serializable field CogoSettings
       /// </summary>
       [DataMember(Name = "cgs")]
       private ICogoSettings cogoSettings;

       /// <summary>
       /// Serializable field ContourSettings
       /// </summary>
       [DataMember(Name = "cs")]
       private IContourSettings contourSettings;

       /// <summary>
       /// Serializable field CutFillMapSettings
       /// </summary>
       [DataMember(Name = "cfs")]
       private ICutFillMapSettings cutFillMapSettings;

       /// <summary>
       /// Serializable field MeshingSettings
       /// </summary>
       [DataMember(Name = "ms")]
       private IMeshingSettings meshingSettings;

       /// <summary>
       /// Serializable field LevelSettings
       /// </summary>
       [DataMember(Name = "ls")]
       private ILevelSettings levelSettings;

       /// <summary>
       /// Serializable field StakeoutSettings
       /// </summary>
       [DataMember(Name = "ss")]
       private IStakeoutSettings stakeoutSettings;

       /// <summary>
       /// Serializable field InfrastructureSettings
       /// </summary>
       [DataMember(Name = "is")]
       private IInfrastructureSettings infrastructureSettings;

       /// <summary>
       /// Serializable field ImagingSettings
       /// </summary>
       [DataMember(Name = "ims")]
       private IImagingSettings imagingSettings;
         
         /// <summary>
        /// The default template key
        /// </summary>
        public const string DefaultTemplateKey = "DefaultProjectSettingsTemplate";

        private static EqualsBuilder<ProjectSettingsTemplate> EqualsBuilder;
        private static HashCodeBuilder<ProjectSettingsTemplate> HashCodeBuilder;

        #endregion

        #region [ Constructors & Operators & Converters ]

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectSettingsTemplate" /> class.
        /// </summary>
        public ProjectSettingsTemplate()
        {
            projectMetadata = Project.ProjectMetadata.Default;
            projectSettings = Persistence.Settings.ProjectSettings.Default;
            adjustmentSettings = Persistence.Settings.AdjustmentSettings.Default;
            tPSSettings = Persistence.Settings.TPSSettings.Default;
            gNSSSettings = Persistence.Settings.GNSSSettings.Default;
            cogoSettings = Persistence.Settings.CogoSettings.Default;
            contourSettings = Persistence.Settings.ContourSettings.Default;
            cutFillMapSettings = Persistence.Settings.CutFillMapSettings.Default;
            meshingSettings = Persistence.Settings.MeshingSettings.Default;
            levelSettings = Persistence.Settings.LevelSettings.Default;
            stakeoutSettings = Persistence.Settings.StakeoutSettings.Default;
            infrastructureSettings = Persistence.Settings.InfrastructureSettings.Default;
            imagingSettings = Persistence.Settings.ImagingSettings.Default;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectSettingsTemplate" /> class.
        /// </summary>
        /// <param name="other">The other instance.</param>
        public ProjectSettingsTemplate(ProjectSettingsTemplate other)
            : this()
        {
            this.CloneFrom(other);
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Gets or sets the CodeTableName property
        /// </summary>
        public string CodeTableName
        {
            get { return codeTableName; }
            set
            {
                ThrowIfReadOnly();
                codeTableName = value;
            }
        }

        /// <summary>
        /// Gets or sets the CoordinateSystemName property
        /// </summary>
        public string CoordinateSystemName
        {
            get { return coordinateSystemName; }
            set
            {
                ThrowIfReadOnly();
                coordinateSystemName = value;
            }
        }

       /// <summary>
       /// Gets or sets the ProjectMetadata property
       /// </summary>
       public Project.IProjectMetadata ProjectMetadata
       {
           get { return projectMetadata; }
           set
           {
               ThrowIfReadOnly();
               projectMetadata = value;
           }
       }

       /// <summary>
       /// Gets or sets the ProjectSettings property
       /// </summary>
       public IProjectSettings ProjectSettings
       {
           get { return projectSettings; }
           set
           {
               ThrowIfReadOnly();
               projectSettings = value;
           }
       }

       /// <summary>
       /// Gets or sets the AdjustmentSettings property
       /// </summary>
       public IAdjustmentSettings AdjustmentSettings
       {
           get { return adjustmentSettings; }
           set
           {
               ThrowIfReadOnly();
               adjustmentSettings = value;
           }
       }

       /// <summary>
       /// Gets or sets the TPSSettings property
       /// </summary>
       public ITPSSettings TPSSettings
       {
           get { return tPSSettings; }
           set
           {
               ThrowIfReadOnly();
               tPSSettings = value;
           }
       }

       /// <summary>
       /// Gets or sets the GNSSSettings property
       /// </summary>
       public IGNSSSettings GNSSSettings
       {
           get { return gNSSSettings; }
           set
           {
               ThrowIfReadOnly();
               gNSSSettings = value;
           }
       }

       /// <summary>
       /// Gets or sets the CogoSettings property
       /// </summary>
       public ICogoSettings CogoSettings
       {
           get { return cogoSettings; }
           set
           {
               ThrowIfReadOnly();
               cogoSettings = value;
           }
       }

       /// <summary>
       /// Gets or sets the ContourSettings property
       /// </summary>
       public IContourSettings ContourSettings
       {
           get { return contourSettings; }
           set
           {
               ThrowIfReadOnly();
               contourSettings = value;
           }
       }

       /// <summary>
       /// Gets or sets the CutFillMapSettings property
       /// </summary>
       public ICutFillMapSettings CutFillMapSettings
       {
           get { return cutFillMapSettings; }
           set
           {
               ThrowIfReadOnly();
               cutFillMapSettings = value;
           }
       }

       /// <summary>
       /// Gets or sets the MeshingSettings property
       /// </summary>
       public IMeshingSettings MeshingSettings
       {
           get { return meshingSettings; }
           set
           {
               ThrowIfReadOnly();
               meshingSettings = value;
           }
       }

       /// <summary>
       /// Gets or sets the LevelSettings property
       /// </summary>
       public ILevelSettings LevelSettings
       {
           get { return levelSettings; }
           set
           {
               ThrowIfReadOnly();
               levelSettings = value;
           }
       }

       /// <summary>
       /// Gets or sets the StakeoutSettings property
       /// </summary>
       public IStakeoutSettings StakeoutSettings
       {
           get { return stakeoutSettings; }
           set
           {
               ThrowIfReadOnly();
               stakeoutSettings = value;
           }
       }

       /// <summary>
       /// Gets or sets the InfrastructureSettings property
       /// </summary>
       public IInfrastructureSettings InfrastructureSettings
       {
           get { return infrastructureSettings; }
           set
           {
               ThrowIfReadOnly();
               infrastructureSettings = value;
           }
       }

       /// <summary>
       /// Gets or sets the ImagingSettings property
       /// </summary>
       public IImagingSettings ImagingSettings
       {
           get { return imagingSettings; }
           set
           {
               ThrowIfReadOnly();
               imagingSettings = value;
           }
       }

        #endregion

        #region [ Miscellaneous Public Methods ]

        /// <summary>
        /// Indicates whether the current <see cref="ProjectSettingsTemplate" /> is equal to another <see cref="ProjectSettingsTemplate" />.
        /// </summary>
        /// <param name="other">A <see cref="ProjectSettingsTemplate" /> to compare with this <see cref="ProjectSettingsTemplate" />.</param>
        /// <returns>
        /// true if the current instance is equal to the other instance; otherwise, false.
        /// </returns>
        public bool Equals(ProjectSettingsTemplate other)
        {
            return base.Equals((PersistenceSettings)other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as ProjectSettingsTemplate);
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        ///   <c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IProjectSettingsTemplate other)
        {
            return ProjectSettingsTemplateMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Makes this instance read-only and returns it.
        /// </summary>
        /// <returns>
        /// This instance, now read-only.
        /// </returns>
        public ProjectSettingsTemplate AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes this instance constant and returns it.
        /// </summary>
        /// <returns>
        /// This instance, now constant.
        /// </returns>
        public ProjectSettingsTemplate AsConstant()
        {
            MakeConstant();
            return this;
        }

        static ProjectSettingsTemplate()
        {
            HashCodeBuilder = new HashCodeBuilder<ProjectSettingsTemplate>()
                .Include(p => p.CodeTableName)
                .Include(p => p.CoordinateSystemName)
                .Include(p => p.ProjectMetadata)
                .Include(p => p.ProjectSettings)
                .Include(p => p.AdjustmentSettings)
                .Include(p => p.TPSSettings)
                .Include(p => p.GNSSSettings)
                .Include(p => p.CogoSettings)
                .Include(p => p.ContourSettings)
                .Include(p => p.CutFillMapSettings)
                .Include(p => p.MeshingSettings)
                .Include(p => p.LevelSettings)
                .Include(p => p.StakeoutSettings)
                .Include(p => p.InfrastructureSettings)
                .Include(p => p.ImagingSettings)
                .Compile();
            EqualsBuilder = new EqualsBuilder<ProjectSettingsTemplate>()
                .Include(p => p.CodeTableName)
                .Include(p => p.CoordinateSystemName)
                .Include(p => p.ProjectMetadata)
                .Include(p => p.ProjectSettings)
                .Include(p => p.AdjustmentSettings)
                .Include(p => p.TPSSettings)
                .Include(p => p.GNSSSettings)
                .Include(p => p.CogoSettings)
                .Include(p => p.ContourSettings)
                .Include(p => p.CutFillMapSettings)
                .Include(p => p.MeshingSettings)
                .Include(p => p.LevelSettings)
                .Include(p => p.StakeoutSettings)
                .Include(p => p.InfrastructureSettings)
                .Include(p => p.ImagingSettings)
                .Compile();
            DefaultSettingsField = new ProjectSettingsTemplate().AsReadOnly();
        }

        public static ProjectSettingsTemplate Default
        {
            get { return DefaultSettingsField; }
        }

        private static readonly ProjectSettingsTemplate DefaultSettingsField;

        #endregion

        public override string SettingsKey
        {
            get
            {
                return DefaultTemplateKey;
            }
        }
    }
}

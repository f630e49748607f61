namespace Alrinor.Sprout.Dom.Persistence.Settings
{
	using System;
	using System.CodeDom.Compiler;
	using System.Linq.Expressions;
	using System.Runtime.Serialization;
	using Alrinor.Sprout.Dom.Imaging.Applications;
	using Alrinor.Sprout.Media;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Constraints;
	using Alrinor.Sprout.Utility;

	#region Source: SproutSettings.tt

	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(UserSettingsMetadata))]
	public class UserSettings : PersistenceSettings, IUserSettings, IEquatable<UserSettings>
	{
		public const string CameraViewMode2D = "TwoD";
		public const string CameraViewMode3D = "ThreeD";
		public const string CameraViewModeClampToGround = "ClampToGround";

		public const string PredefinedAntennasKey = "PredefinedAntennasKey";

		public const string PredefinedCscsKey = "PredefinedCscsKey";

		public const string PredefinedEllipsoidKey = "PredefinedEllipsoidKey";

		public const string PredefinedGeoidKey = "PredefinedGeoidKey";

		public const string PredefinedProjectionKey = "PredefinedProjectionKey";

		public const string PredefinedReflectorsKey = "PredefinedReflectorsKey";

		public const string ProjectionTypeOrthometric = "Orthometric";
		public const string ProjectionTypePerspective = "Perspective";

		private static readonly UserSettings @default;
		private static EqualsBuilder<UserSettings> EqualsBuilder;
		private static HashCodeBuilder<UserSettings> HashCodeBuilder;

		static UserSettings()
		{
			EqualsBuilder = new EqualsBuilder<UserSettings>()
				.Include(value => value.UnitSettings)
				.Include(value => value.ImageGroupViewerWindowArrangement)
				.Include(value => value.GraphicsAdapter)
				.Include(value => value.CheckForUpdateOnStartup)
				.Include(value => value.ProjectionType)
				.Include(value => value.CameraMode)
				.Include(value => value.LightingEnabled)
				.Include(value => value.WireframeEnabled)
				.Include(value => value.SolidEnabled)
				.Include(value => value.LightIntensity)
				.Include(value => value.PointSize)
				.Include(value => value.ReliefEnabled)
				.Include(value => value.LookAroundEnabled)
				.Include(value => value.ShowCrosshair)
				.Include(value => value.BackgroundColor)
				.Include(value => value.ProxySettings)
				.Include(value => value.MvsHostSettings)
				.Include(value => value.SFMDevice)
				.Compile();

			HashCodeBuilder = new HashCodeBuilder<UserSettings>()
				.Include(value => value.UnitSettings)
				.Include(value => value.ImageGroupViewerWindowArrangement)
				.Include(value => value.GraphicsAdapter)
				.Include(value => value.CheckForUpdateOnStartup)
				.Include(value => value.ProjectionType)
				.Include(value => value.CameraMode)
				.Include(value => value.LightingEnabled)
				.Include(value => value.WireframeEnabled)
				.Include(value => value.SolidEnabled)
				.Include(value => value.LightIntensity)
				.Include(value => value.PointSize)
				.Include(value => value.ReliefEnabled)
				.Include(value => value.LookAroundEnabled)
				.Include(value => value.ShowCrosshair)
				.Include(value => value.BackgroundColor)
				.Include(value => value.ProxySettings)
				.Include(value => value.MvsHostSettings)
				.Include(value => value.SFMDevice)
				.Compile();

			@default = new UserSettings()
				.AsReadOnly();
		}

		public UserSettings()
		{
			unitSettings = new UnitSettings();
			imageGroupViewerWindowArrangement = ImageGroupViewerWindowArrangement.SplitVertically;
			checkForUpdateOnStartup = true;
			projectionType = "Perspective";
			cameraMode = "ThreeD";
			lightingEnabled = true;
			wireframeEnabled = true;
			solidEnabled = true;
			lightIntensity = 0.75f;
			pointSize = 1.0f;
			reliefEnabled = true;
			predefinedTypesLastLoadTime = new System.Collections.Generic.Dictionary<string, DateTime>();
			showCrosshair = true;
			backgroundColor = Color.FromRgb(31, 31, 31);
			proxySettings = new ProxySettings();
			mvsHostSettings = new MvsHostSettings();
			sFMDevice = DeviceKind.GPU;
		}

		public UserSettings(UserSettings other)
			: this()
		{
			CloneFrom(other);
		}

		[DataMember(Name = "us")]
		private IUnitSettings unitSettings;

		[DataMember(Name = "wa")]
		private ImageGroupViewerWindowArrangement imageGroupViewerWindowArrangement;

		[DataMember(Name = "ga")]
		private string graphicsAdapter;

		[DataMember(Name = "cu")]
		private bool checkForUpdateOnStartup;

		[DataMember(Name = "pt")]
		private string projectionType;

		[DataMember(Name = "cm")]
		private string cameraMode;

		[DataMember(Name = "le")]
		private bool lightingEnabled;

		[DataMember(Name = "we")]
		private bool wireframeEnabled;

		[DataMember(Name = "se")]
		private bool solidEnabled;

		[DataMember(Name = "li")]
		private float lightIntensity;

		[DataMember(Name = "pz")]
		private float pointSize;

		[DataMember(Name = "re")]
		private bool reliefEnabled;

		[DataMember(Name = "ae")]
		private bool lookAroundEnabled;

		[DataMember(Name = "pl")]
		private System.Collections.Generic.Dictionary<string, DateTime> predefinedTypesLastLoadTime;

		[DataMember(Name = "ch")]
		private bool showCrosshair;

		[DataMember(Name = "bg")]
		private Color backgroundColor;

		[DataMember(Name = "ps")]
		private IProxySettings proxySettings;

		[DataMember(Name = "mhs")]
		private IMvsHostSettings mvsHostSettings;

		[DataMember(Name = "sfmd")]
		private DeviceKind sFMDevice;

		public IUnitSettings UnitSettings 
		{
			get { return unitSettings; }
			set
			{
				this.ThrowIfReadOnly();

				NotNullConstraint.ThrowIfNotSatisfied(value);

				unitSettings = value;
			}
		}


		public ImageGroupViewerWindowArrangement ImageGroupViewerWindowArrangement 
		{
			get { return imageGroupViewerWindowArrangement; }
			set
			{
				this.ThrowIfReadOnly();
				imageGroupViewerWindowArrangement = value;
			}
		}


		public string GraphicsAdapter 
		{
			get { return graphicsAdapter; }
			set
			{
				this.ThrowIfReadOnly();
				graphicsAdapter = value;
			}
		}


		public bool CheckForUpdateOnStartup 
		{
			get { return checkForUpdateOnStartup; }
			set
			{
				this.ThrowIfReadOnly();
				checkForUpdateOnStartup = value;
			}
		}


		public string ProjectionType 
		{
			get { return projectionType; }
			set
			{
				this.ThrowIfReadOnly();
				projectionType = value;
			}
		}


		public string CameraMode 
		{
			get { return cameraMode; }
			set
			{
				this.ThrowIfReadOnly();
				cameraMode = value;
			}
		}


		public bool LightingEnabled 
		{
			get { return lightingEnabled; }
			set
			{
				this.ThrowIfReadOnly();
				lightingEnabled = value;
			}
		}


		public bool WireframeEnabled 
		{
			get { return wireframeEnabled; }
			set
			{
				this.ThrowIfReadOnly();
				wireframeEnabled = value;
			}
		}


		public bool SolidEnabled 
		{
			get { return solidEnabled; }
			set
			{
				this.ThrowIfReadOnly();
				solidEnabled = value;
			}
		}


		public float LightIntensity 
		{
			get { return lightIntensity; }
			set
			{
				this.ThrowIfReadOnly();
				lightIntensity = value;
			}
		}


		public float PointSize 
		{
			get { return pointSize; }
			set
			{
				this.ThrowIfReadOnly();
				pointSize = value;
			}
		}


		public bool ReliefEnabled 
		{
			get { return reliefEnabled; }
			set
			{
				this.ThrowIfReadOnly();
				reliefEnabled = value;
			}
		}


		public bool LookAroundEnabled 
		{
			get { return lookAroundEnabled; }
			set
			{
				this.ThrowIfReadOnly();
				lookAroundEnabled = value;
			}
		}
    
		public System.Collections.Generic.Dictionary<string, DateTime> PredefinedTypesLastLoadTime 
		{
			get { return predefinedTypesLastLoadTime; }
			set
			{
				this.ThrowIfReadOnly();
				predefinedTypesLastLoadTime = value;
			}
		}


		public bool ShowCrosshair 
		{
			get { return showCrosshair; }
			set
			{
				this.ThrowIfReadOnly();
				showCrosshair = value;
			}
		}


		public Color BackgroundColor 
		{
			get { return backgroundColor; }
			set
			{
				this.ThrowIfReadOnly();
				backgroundColor = value;
			}
		}


		public IProxySettings ProxySettings 
		{
			get { return proxySettings; }
			set
			{
				this.ThrowIfReadOnly();
				NotNullConstraint.ThrowIfNotSatisfied(value);

				proxySettings = value;
			}
		}


		public IMvsHostSettings MvsHostSettings 
		{
			get { return mvsHostSettings; }
			set
			{
				this.ThrowIfReadOnly();
				NotNullConstraint.ThrowIfNotSatisfied(value);

				mvsHostSettings = value;
			}
		}


		public DeviceKind SFMDevice 
		{
			get { return sFMDevice; }
			set
			{
				this.ThrowIfReadOnly();
				sFMDevice = value;
			}
		}


		public bool Equals(UserSettings other)
		{
			return base.Equals(other) &&
				EqualsBuilder.AreEqual(this, other);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as UserSettings);
		}

		public bool Equals(IUserSettings other)
		{
			return UserSettingsMetadata.AreEqual(this, other);
		}
	
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		public UserSettings AsReadOnly()
		{
			MakeReadOnly();

			return this;
		}

		public UserSettings AsConstant()
		{
			MakeConstant();

			return this;
		}

		public static UserSettings Default
		{
			get { return @default; }
		}
		#endregion

		public override string SettingsKey
		{
			get { return "UserLocal"; }
		}
	}
}

/*
 * Maps the JSON record of a GNSS post-processing job onto a tree of Newtonsoft.Json-bound classes,
 * so one deserialize call fills the whole object graph. The root holds job metadata (id, name,
 * times, user, status), the rover input files, the target coordinate system, a summary of counts
 * and the results. The results branch into points, each point into occupations and each occupation
 * into baselines. Points, occupations and baselines each carry a Position whose accuracy blocks
 * are Stochastics, and sites sit in a dictionary keyed by JSON property names. No member runs
 * logic: each property only reads or writes its private field, so values arrive exactly as the
 * JSON gives them, and nothing checks ranges, nulls or agreement between fields. The enums are
 * nested here and shared across classes, so when enums travel as numbers their member order is
 * part of the data format.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Alrinor.Sprout.Data.ShapeFile.Models
{
	/// <summary>
	/// Root of the graph and the type handed to the deserializer. It is internal, so only this
	/// assembly can name it, but its nested types and properties are public and Newtonsoft reaches
	/// them by reflection. It declares no constructor, so the serializer calls the implicit
	/// parameterless one, and every field keeps its default until a matching JSON key sets it.
	/// </summary>
	internal sealed class ZenoGNSSPostProcessingData
	{
		/// <summary>
		/// JsonProperty fixes the JSON key, so the C# name can be renamed freely while the string
		/// must stay as the payload spells it. On input Newtonsoft also accepts a key that differs
		/// only in case; on output it writes this exact casing. A missing key or JSON null leaves
		/// this property null.
		/// </summary>
		[JsonProperty(PropertyName = "clientApplication")]
		public ZenoGNSSPostProcessingData.Application ClientApplication
		{
			get
			{
				return this.clientApplication;
			}
			set
			{
				this.clientApplication = value;
			}
		}

		/// <summary>
		/// DateTime is a value type, so an absent key leaves DateTime.MinValue rather than null;
		/// callers cannot tell a missing time from that value without testing for it.
		/// </summary>
		[JsonProperty(PropertyName = "creationTime")]
		public DateTime CreationTime
		{
			get
			{
				return this.creationTime;
			}
			set
			{
				this.creationTime = value;
			}
		}

		/// <summary>
		/// Declared long, while UserId, CoordinateSystem.Id and Site.SiteId are int, so copying it
		/// into one of those needs an explicit cast, and a value above 2,147,483,647 would not fit.
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public long Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		[JsonProperty(PropertyName = "lastUpdate")]
		public DateTime LastUpdate
		{
			get
			{
				return this.lastUpdate;
			}
			set
			{
				this.lastUpdate = value;
			}
		}

		[JsonProperty(PropertyName = "name")]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		/// <summary>
		/// The C# name is singular but the key is "results", so keep the string when renaming. It
		/// is null when the key is absent or holds JSON null.
		/// </summary>
		[JsonProperty(PropertyName = "results")]
		public ZenoGNSSPostProcessingData.Results Result
		{
			get
			{
				return this.result;
			}
			set
			{
				this.result = value;
			}
		}

		/// <summary>
		/// The key is "resultSummary" while the property is ResultsSummary. Its counts are stored
		/// as sent and are not computed from Result, so nothing here keeps the two in agreement.
		/// </summary>
		[JsonProperty(PropertyName = "resultSummary")]
		public ZenoGNSSPostProcessingData.ResultSummary ResultsSummary
		{
			get
			{
				return this.resultsSummary;
			}
			set
			{
				this.resultsSummary = value;
			}
		}

		/// <summary>
		/// The list itself is null when the key is missing, while an empty JSON array gives an
		/// empty list, so code that iterates it needs a null check.
		/// </summary>
		[JsonProperty(PropertyName = "roverFiles")]
		public List<ZenoGNSSPostProcessingData.DataFile> RoverFiles
		{
			get
			{
				return this.roverFiles;
			}
			set
			{
				this.roverFiles = value;
			}
		}

		/// <summary>
		/// A numeric JSON value maps by ordinal (4 becomes FinishedSuccess) and a string maps by
		/// member name. An absent key leaves New, the first member, which cannot be told apart from
		/// a record really in that state.
		/// </summary>
		[JsonProperty(PropertyName = "status")]
		public ZenoGNSSPostProcessingData.ResultStatus Status
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
			}
		}

		[JsonProperty(PropertyName = "targetCoordinateSystem")]
		public ZenoGNSSPostProcessingData.CoordinateSystem TargetCoordinateSystem
		{
			get
			{
				return this.targetCoordinateSystem;
			}
			set
			{
				this.targetCoordinateSystem = value;
			}
		}

		[JsonProperty(PropertyName = "userId")]
		public int UserId
		{
			get
			{
				return this.userId;
			}
			set
			{
				this.userId = value;
			}
		}

		/// <summary>
		/// A missing key leaves false, the same as an explicit false.
		/// </summary>
		[JsonProperty(PropertyName = "useVirtual")]
		public bool UseVirtual
		{
			get
			{
				return this.useVirtual;
			}
			set
			{
				this.useVirtual = value;
			}
		}

		/// <summary>
		/// These backing fields are reached only through the property accessors above; no other
		/// member of the class reads or writes them.
		/// </summary>
		private ZenoGNSSPostProcessingData.Application clientApplication;

		private DateTime creationTime;

		private long id;

		private DateTime lastUpdate;

		private string name;

		private ZenoGNSSPostProcessingData.Results result;

		private ZenoGNSSPostProcessingData.ResultSummary resultsSummary;

		private List<ZenoGNSSPostProcessingData.DataFile> roverFiles;

		private ZenoGNSSPostProcessingData.ResultStatus status;

		private ZenoGNSSPostProcessingData.CoordinateSystem targetCoordinateSystem;

		private int userId;

		private bool useVirtual;

		/// <summary>
		/// Ordinals run from New = 0 to FinishedFailedComputationFailedOutOfMemory = 9, with
		/// FinishedSuccess at 4 and the five FinishedFailed members at 5 to 9. A test such as
		/// status &gt; FinishedSuccess would depend on this order, so new members belong at the
		/// end.
		/// </summary>
		public enum ResultStatus
		{
			New,
			ComputingVRinex,
			ReadyForComputation,
			Processing,
			FinishedSuccess,
			FinishedFailedWorkingDirectoryCreationFailed,
			FinishedFailedProjectCreationFailed,
			FinishedFailedComputationTimedOutFailed,
			FinishedFailedComputationFailed,
			FinishedFailedComputationFailedOutOfMemory
		}

		/// <summary>
		/// Shared by CoordinateSystem.Status and Site.Status. Invalid is 0, so a missing key reads
		/// as Invalid rather than Disabled.
		/// </summary>
		public enum StatusType
		{
			Invalid,
			Disabled,
			Enabled
		}

		/// <summary>
		/// Classifies the projection alongside the free-text CoordinateSystem.Projection string.
		/// None is 0 and therefore the default; Customized is 12.
		/// </summary>
		public enum ProjectionType
		{
			None,
			Mercator,
			TransverseMercator,
			ObliqueMercator,
			UniversalTransverseMercator,
			CassiniSoldner,
			LambertOne,
			LambertTwo,
			PolarStereographic,
			DoubleStereoGraphic,
			RectifiedSkewedOrthomorphic,
			ShiftedTransverseMercator,
			Customized
		}

		/// <summary>
		/// Used only by SiteCoordinate.Type; Product is 0, so an absent value reads as Product.
		/// </summary>
		public enum SiteCoordinateType
		{
			Product,
			Physical,
			User
		}

		/// <summary>
		/// Undefined (0) and None (1) are different values: a missing key gives Undefined, while
		/// None has to be sent explicitly.
		/// </summary>
		public enum TransformationType
		{
			Undefined,
			None,
			WGS84,
			PZ90,
			Classical3D,
			OneStep,
			TwoStep,
			Stepwise,
			Interpolate,
			Local,
			Complete
		}

		/// <summary>
		/// Shared by DataFile.OccupationType and Point.Kind, so a change here affects both file
		/// metadata and point classification. Unknown is 0 and StopAndGo is 3.
		/// </summary>
		public enum OccupationType
		{
			Unknown,
			Static,
			Kinematic,
			StopAndGo
		}

		/// <summary>
		/// Used by ProcessingParameters.SatelliteSystems and Site.SatelliteSystem. It is not marked
		/// [Flags], so a value names a single member and systems cannot be combined bitwise; GNSS
		/// (8) is a member of its own. Invalid is 0 and is the default.
		/// </summary>
		public enum SatelliteSystem
		{
			Invalid,
			GPS,
			GLONASS,
			NNSS,
			Galileo,
			SBAS,
			BeiDou,
			QZSS,
			GNSS
		}

		/// <summary>
		/// Unknown is 0, Automatic 1, Raw 2 and IonoFree 3; an absent value reads as Unknown.
		/// </summary>
		public enum SolutionOptimization
		{
			Unknown,
			Automatic,
			Raw,
			IonoFree
		}

		/// <summary>
		/// Unknown is 0 and is what a missing key gives; Almanach is 3.
		/// </summary>
		public enum EphemerisType
		{
			Unknown,
			Broadcast,
			Precise,
			Almanach
		}

		/// <summary>
		/// Here Automatic is 0, unlike most of the other setting enums, where 0 is Unknown, so a
		/// missing frequency key reads as Automatic. It is a single-value enum, used for both
		/// Frequencies and FrequenciesIonoFree despite their plural names.
		/// </summary>
		public enum Frequency
		{
			Automatic,
			L1,
			L2,
			L5,
			E5b,
			E5ab,
			E6,
			L3,
			L4
		}

		/// <summary>
		/// Unknown is 0 and Automatic 1. NoModel (2) is an explicit choice and differs from an
		/// absent value.
		/// </summary>
		public enum IonosphericModel
		{
			Unknown,
			Automatic,
			NoModel,
			Standard,
			Klobuchar,
			Computed,
			GlobalRegional
		}

		/// <summary>
		/// Shared by ProcessingParameters.SolutionType and Position.SolutionType, so settings and
		/// positions use one scale. Ordinals run from Unknown = 0 to PhaseFixed = 6, with XRTK at
		/// 5, between PhaseFloat and PhaseFixed.
		/// </summary>
		public enum SolutionType
		{
			Unknown,
			Automatic,
			Navigated,
			Code,
			PhaseFloat,
			/// <summary>
			/// EnumMember sets the wire name "xRTK". Newtonsoft uses it when this enum is converted
			/// as a string, so JSON "xRTK" reads as XRTK and string output writes "xRTK". Numeric
			/// transfer ignores it and uses ordinal 5.
			/// </summary>
			[EnumMember(Value = "xRTK")]
			XRTK,
			PhaseFixed
		}

		/// <summary>
		/// Unknown is 0, Automatic 1 and NoModel 2; the later members name specific models, up to
		/// VMF at 9.
		/// </summary>
		public enum TroposphericModel
		{
			Unknown,
			Automatic,
			NoModel,
			Computed,
			Hopfield,
			SimplifiedHopfield,
			Saastamoinen,
			EssenAndFroome,
			UNBabc,
			VMF
		}

		/// <summary>
		/// Each member is a plain string and is null when its key is absent.
		/// </summary>
		public class Application
		{
			[JsonProperty(PropertyName = "companyName")]
			public string CompanyName
			{
				get
				{
					return this.companyName;
				}
				set
				{
					this.companyName = value;
				}
			}

			[JsonProperty(PropertyName = "name")]
			public string Name
			{
				get
				{
					return this.name;
				}
				set
				{
					this.name = value;
				}
			}

			[JsonProperty(PropertyName = "thumbprint")]
			public string Thumbprint
			{
				get
				{
					return this.thumbprint;
				}
				set
				{
					this.thumbprint = value;
				}
			}

			private string companyName;

			private string name;

			private string thumbprint;
		}

		/// <summary>
		/// Read from Results under the key "usedAveragingSettings".
		/// </summary>
		public class AveragingSettings
		{
			/// <summary>
			/// The C# name says tolerance but the key is "limitHorizontalDistance"; renaming the
			/// property is safe, while changing the string breaks the match. As a double it becomes
			/// 0 when the key is absent, which looks the same as an explicit zero limit.
			/// </summary>
			[JsonProperty(PropertyName = "limitHorizontalDistance")]
			public double HorizontalDistanceTolerance
			{
				get
				{
					return this.horizontalDistanceTolerance;
				}
				set
				{
					this.horizontalDistanceTolerance = value;
				}
			}

			[JsonProperty(PropertyName = "useWeights")]
			public bool UseWeights
			{
				get
				{
					return this.useWeights;
				}
				set
				{
					this.useWeights = value;
				}
			}

			/// <summary>
			/// Bound to "limitVerticalDistance"; the same naming and default rules apply as for the
			/// horizontal value.
			/// </summary>
			[JsonProperty(PropertyName = "limitVerticalDistance")]
			public double VerticalDistanceTolerance
			{
				get
				{
					return this.verticalDistanceTolerance;
				}
				set
				{
					this.verticalDistanceTolerance = value;
				}
			}

			private double horizontalDistanceTolerance;

			private bool useWeights;

			private double verticalDistanceTolerance;
		}

		/// <summary>
		/// One baseline inside an Occupation, holding DOP bounds, the processing parameters used, a
		/// site code and a resulting position.
		/// </summary>
		public class Baseline
		{
			/// <summary>
			/// Eight DOP bounds follow, a min and a max for each of G, H, P and V. Each is stored
			/// as sent, nothing enforces min &lt;= max, and absent values become 0.
			/// </summary>
			[JsonProperty(PropertyName = "maxGDOP")]
			public double MaxGDOP
			{
				get
				{
					return this.maxGDOP;
				}
				set
				{
					this.maxGDOP = value;
				}
			}

			[JsonProperty(PropertyName = "maxHDOP")]
			public double MaxHDOP
			{
				get
				{
					return this.maxHDOP;
				}
				set
				{
					this.maxHDOP = value;
				}
			}

			[JsonProperty(PropertyName = "maxPDOP")]
			public double MaxPDOP
			{
				get
				{
					return this.maxPDOP;
				}
				set
				{
					this.maxPDOP = value;
				}
			}

			[JsonProperty(PropertyName = "maxVDOP")]
			public double MaxVDOP
			{
				get
				{
					return this.maxVDOP;
				}
				set
				{
					this.maxVDOP = value;
				}
			}

			[JsonProperty(PropertyName = "minGDOP")]
			public double MinGDOP
			{
				get
				{
					return this.minGDOP;
				}
				set
				{
					this.minGDOP = value;
				}
			}

			[JsonProperty(PropertyName = "minHDOP")]
			public double MinHDOP
			{
				get
				{
					return this.minHDOP;
				}
				set
				{
					this.minHDOP = value;
				}
			}

			[JsonProperty(PropertyName = "minPDOP")]
			public double MinPDOP
			{
				get
				{
					return this.minPDOP;
				}
				set
				{
					this.minPDOP = value;
				}
			}

			[JsonProperty(PropertyName = "minVDOP")]
			public double MinVDOP
			{
				get
				{
					return this.minVDOP;
				}
				set
				{
					this.minVDOP = value;
				}
			}

			/// <summary>
			/// The property is named ProcessingParameters, but the key is
			/// "usedProcessingParameters". It is null when that key is absent.
			/// </summary>
			[JsonProperty(PropertyName = "usedProcessingParameters")]
			public ZenoGNSSPostProcessingData.ProcessingParameters ProcessingParameters
			{
				get
				{
					return this.usedProcessingParameters;
				}
				set
				{
					this.usedProcessingParameters = value;
				}
			}

			/// <summary>
			/// Shares its key name with Site.SiteCode, but no code here links a baseline to an
			/// entry in Results.Sites.
			/// </summary>
			[JsonProperty(PropertyName = "siteCode")]
			public string SiteCode
			{
				get
				{
					return this.siteCode;
				}
				set
				{
					this.siteCode = value;
				}
			}

			/// <summary>
			/// Bound to the key "values", the same key Occupation and Point use for their Position,
			/// and all three deserialize into the same Position type.
			/// </summary>
			[JsonProperty(PropertyName = "values")]
			public ZenoGNSSPostProcessingData.Position Position
			{
				get
				{
					return this.position;
				}
				set
				{
					this.position = value;
				}
			}

			private double maxGDOP;

			private double maxHDOP;

			private double maxPDOP;

			private double maxVDOP;

			private double minGDOP;

			private double minHDOP;

			private double minPDOP;

			private double minVDOP;

			private ZenoGNSSPostProcessingData.ProcessingParameters usedProcessingParameters;

			private string siteCode;

			private ZenoGNSSPostProcessingData.Position position;
		}

		/// <summary>
		/// Describes the target coordinate system. It mixes free-text fields (Projection,
		/// Transformation and the model names) with enum classifications of some of the same
		/// concepts.
		/// </summary>
		public class CoordinateSystem
		{
			/// <summary>
			/// Property CscsModel reads key "csCsModel"; the casings differ, and output writes the
			/// key exactly as given in the attribute.
			/// </summary>
			[JsonProperty(PropertyName = "csCsModel")]
			public string CscsModel
			{
				get
				{
					return this.cscsModel;
				}
				set
				{
					this.cscsModel = value;
				}
			}

			[JsonProperty(PropertyName = "ellipsoid")]
			public string Ellipsoid
			{
				get
				{
					return this.ellipsoid;
				}
				set
				{
					this.ellipsoid = value;
				}
			}

			[JsonProperty(PropertyName = "geoidModel")]
			public string GeoidModel
			{
				get
				{
					return this.geoidModel;
				}
				set
				{
					this.geoidModel = value;
				}
			}

			/// <summary>
			/// An int here, while the root Id is a long.
			/// </summary>
			[JsonProperty(PropertyName = "id")]
			public int Id
			{
				get
				{
					return this.id;
				}
				set
				{
					this.id = value;
				}
			}

			[JsonProperty(PropertyName = "isUsed")]
			public bool IsUsed
			{
				get
				{
					return this.isUsed;
				}
				set
				{
					this.isUsed = value;
				}
			}

			[JsonProperty(PropertyName = "lastUpdate")]
			public DateTime LastUpdate
			{
				get
				{
					return this.lastUpdate;
				}
				set
				{
					this.lastUpdate = value;
				}
			}

			[JsonProperty(PropertyName = "name")]
			public string Name
			{
				get
				{
					return this.name;
				}
				set
				{
					this.name = value;
				}
			}

			[JsonProperty(PropertyName = "projection")]
			public string Projection
			{
				get
				{
					return this.projection;
				}
				set
				{
					this.projection = value;
				}
			}

			/// <summary>
			/// Enum counterpart to the Projection string above. Both are filled from the JSON
			/// independently, and nothing checks that they agree.
			/// </summary>
			[JsonProperty(PropertyName = "projectionType")]
			public ZenoGNSSPostProcessingData.ProjectionType ProjectionType
			{
				get
				{
					return this.projectionType;
				}
				set
				{
					this.projectionType = value;
				}
			}

			[JsonProperty(PropertyName = "status")]
			public ZenoGNSSPostProcessingData.StatusType Status
			{
				get
				{
					return this.status;
				}
				set
				{
					this.status = value;
				}
			}

			/// <summary>
			/// Free-text partner of TransformationType below; the two are likewise set
			/// independently.
			/// </summary>
			[JsonProperty(PropertyName = "transformation")]
			public string Transformation
			{
				get
				{
					return this.transformation;
				}
				set
				{
					this.transformation = value;
				}
			}

			[JsonProperty(PropertyName = "transformationType")]
			public ZenoGNSSPostProcessingData.TransformationType TransformationType
			{
				get
				{
					return this.transformationType;
				}
				set
				{
					this.transformationType = value;
				}
			}

			private string cscsModel;

			private string ellipsoid;

			private string geoidModel;

			private int id;

			private bool isUsed;

			private DateTime lastUpdate;

			private string name;

			private string projection;

			private ZenoGNSSPostProcessingData.ProjectionType projectionType;

			private ZenoGNSSPostProcessingData.StatusType status;

			private string transformation;

			private ZenoGNSSPostProcessingData.TransformationType transformationType;
		}

		/// <summary>
		/// One rover input file from the root RoverFiles list.
		/// </summary>
		public class DataFile
		{
			[JsonProperty(PropertyName = "antennaType")]
			public string AntennaType
			{
				get
				{
					return this.antennaType;
				}
				set
				{
					this.antennaType = value;
				}
			}

			[JsonProperty(PropertyName = "endTime")]
			public DateTime EndTime
			{
				get
				{
					return this.endTime;
				}
				set
				{
					this.endTime = value;
				}
			}

			[JsonProperty(PropertyName = "fileFormat")]
			public string FileFormat
			{
				get
				{
					return this.fileFormat;
				}
				set
				{
					this.fileFormat = value;
				}
			}

			[JsonProperty(PropertyName = "fileVersion")]
			public string FileVersion
			{
				get
				{
					return this.fileVersion;
				}
				set
				{
					this.fileVersion = value;
				}
			}

			[JsonProperty(PropertyName = "name")]
			public string Name
			{
				get
				{
					return this.name;
				}
				set
				{
					this.name = value;
				}
			}

			[JsonProperty(PropertyName = "occupationType")]
			public ZenoGNSSPostProcessingData.OccupationType OccupationType
			{
				get
				{
					return this.occupationType;
				}
				set
				{
					this.occupationType = value;
				}
			}

			[JsonProperty(PropertyName = "receiverType")]
			public string ReceiverType
			{
				get
				{
					return this.receiverType;
				}
				set
				{
					this.receiverType = value;
				}
			}

			/// <summary>
			/// An int, so a JSON number above 2,147,483,647 makes deserialization fail instead of
			/// wrapping.
			/// </summary>
			[JsonProperty(PropertyName = "size")]
			public int Size
			{
				get
				{
					return this.size;
				}
				set
				{
					this.size = value;
				}
			}

			[JsonProperty(PropertyName = "startTime")]
			public DateTime StartTime
			{
				get
				{
					return this.startTime;
				}
				set
				{
					this.startTime = value;
				}
			}

			/// <summary>
			/// A free string here, unlike the enum-typed statuses elsewhere, so any value in the
			/// JSON is kept unchanged.
			/// </summary>
			[JsonProperty(PropertyName = "status")]
			public string Status
			{
				get
				{
					return this.status;
				}
				set
				{
					this.status = value;
				}
			}

			private string antennaType;

			private DateTime endTime;

			private string fileFormat;

			private string fileVersion;

			private string name;

			private ZenoGNSSPostProcessingData.OccupationType occupationType;

			private string receiverType;

			private int size;

			private DateTime startTime;

			private string status;
		}

		/// <summary>
		/// One occupation within a Point, holding rover equipment, start and end times, its
		/// baselines and a position. Several keys carry a "rover" prefix that the C# names drop, so
		/// match on the attribute strings rather than the property names.
		/// </summary>
		public class Occupation
		{
			/// <summary>
			/// AntennaHeight reads "roverAntennaHeight"; a missing key gives 0.
			/// </summary>
			[JsonProperty(PropertyName = "roverAntennaHeight")]
			public double AntennaHeight
			{
				get
				{
					return this.antennaHeight;
				}
				set
				{
					this.antennaHeight = value;
				}
			}

			[JsonProperty(PropertyName = "roverAntennaSerialNumber")]
			public string AntennaSerialNumber
			{
				get
				{
					return this.antennaSerialNumber;
				}
				set
				{
					this.antennaSerialNumber = value;
				}
			}

			[JsonProperty(PropertyName = "roverAntennaType")]
			public string AntennaType
			{
				get
				{
					return this.antennaType;
				}
				set
				{
					this.antennaType = value;
				}
			}

			/// <summary>
			/// A count sent in the JSON, not derived from Baselines. Nothing here keeps it equal to
			/// Baselines.Count, so use the list when the actual entries matter.
			/// </summary>
			[JsonProperty(PropertyName = "baselineCount")]
			public int BaselineCount
			{
				get
				{
					return this.baselineCount;
				}
				set
				{
					this.baselineCount = value;
				}
			}

			/// <summary>
			/// Null when the key is absent; each entry is a Baseline with its own Position.
			/// </summary>
			[JsonProperty(PropertyName = "baselines")]
			public List<ZenoGNSSPostProcessingData.Baseline> Baselines
			{
				get
				{
					return this.baselines;
				}
				set
				{
					this.baselines = value;
				}
			}

			/// <summary>
			/// End and Start read "occupationEnd" and "occupationStart". Nothing checks that End
			/// follows Start, and absent values are DateTime.MinValue.
			/// </summary>
			[JsonProperty(PropertyName = "occupationEnd")]
			public DateTime End
			{
				get
				{
					return this.end;
				}
				set
				{
					this.end = value;
				}
			}

			[JsonProperty(PropertyName = "roverReceiverSerialNumber")]
			public string ReceiverSerialNumber
			{
				get
				{
					return this.receiverSerialNumber;
				}
				set
				{
					this.receiverSerialNumber = value;
				}
			}

			[JsonProperty(PropertyName = "roverReceiverType")]
			public string ReceiverType
			{
				get
				{
					return this.receiverType;
				}
				set
				{
					this.receiverType = value;
				}
			}

			[JsonProperty(PropertyName = "occupationStart")]
			public DateTime Start
			{
				get
				{
					return this.start;
				}
				set
				{
					this.start = value;
				}
			}

			[JsonProperty(PropertyName = "values")]
			public ZenoGNSSPostProcessingData.Position Position
			{
				get
				{
					return this.position;
				}
				set
				{
					this.position = value;
				}
			}

			private double antennaHeight;

			private string antennaSerialNumber;

			private string antennaType;

			private int baselineCount;

			private List<ZenoGNSSPostProcessingData.Baseline> baselines;

			private DateTime end;

			private string receiverSerialNumber;

			private string receiverType;

			private DateTime start;

			private ZenoGNSSPostProcessingData.Position position;
		}

		/// <summary>
		/// A point in Results.Points, holding its occupations and a position under the shared
		/// "values" key.
		/// </summary>
		public class Point
		{
			/// <summary>
			/// Kind reads "pointKind" and reuses OccupationType, so a point is classified on the
			/// same Unknown/Static/Kinematic/StopAndGo scale as a DataFile.
			/// </summary>
			[JsonProperty(PropertyName = "pointKind")]
			public ZenoGNSSPostProcessingData.OccupationType Kind
			{
				get
				{
					return this.kind;
				}
				set
				{
					this.kind = value;
				}
			}

			[JsonProperty(PropertyName = "markerName")]
			public string MarkerName
			{
				get
				{
					return this.markerName;
				}
				set
				{
					this.markerName = value;
				}
			}

			/// <summary>
			/// Null when absent. Each Occupation nests its own baselines, so a full walk goes
			/// Point, then Occupation, then Baseline.
			/// </summary>
			[JsonProperty(PropertyName = "occupations")]
			public List<ZenoGNSSPostProcessingData.Occupation> Occupations
			{
				get
				{
					return this.occupations;
				}
				set
				{
					this.occupations = value;
				}
			}

			[JsonProperty(PropertyName = "values")]
			public ZenoGNSSPostProcessingData.Position Position
			{
				get
				{
					return this.position;
				}
				set
				{
					this.position = value;
				}
			}

			private ZenoGNSSPostProcessingData.OccupationType kind;

			private string markerName;

			private List<ZenoGNSSPostProcessingData.Occupation> occupations;

			private ZenoGNSSPostProcessingData.Position position;
		}

		/// <summary>
		/// Processing settings, reached only through Baseline.ProcessingParameters in this graph.
		/// </summary>
		public class ProcessingParameters
		{
			[JsonProperty(PropertyName = "cutOffAngle")]
			public double CutOffAngle
			{
				get
				{
					return this.cutOffAngle;
				}
				set
				{
					this.cutOffAngle = value;
				}
			}

			/// <summary>
			/// Satellite identifiers kept as raw strings with no format imposed; the list is null
			/// when the key is absent.
			/// </summary>
			[JsonProperty(PropertyName = "disabledSatellites")]
			public List<string> DisabledSatellites
			{
				get
				{
					return this.disabledSatellites;
				}
				set
				{
					this.disabledSatellites = value;
				}
			}

			[JsonProperty(PropertyName = "ephemerisType")]
			public ZenoGNSSPostProcessingData.EphemerisType EphemerisType
			{
				get
				{
					return this.ephemerisType;
				}
				set
				{
					this.ephemerisType = value;
				}
			}

			/// <summary>
			/// The property name keeps the spelling of its key "fixAmbiguitesUpTo". Correcting the
			/// C# name is safe, while correcting the key string would stop it binding.
			/// </summary>
			[JsonProperty(PropertyName = "fixAmbiguitesUpTo")]
			public double FixAmbiguitesUpTo
			{
				get
				{
					return this.fixAmbiguitesUpTo;
				}
				set
				{
					this.fixAmbiguitesUpTo = value;
				}
			}

			[JsonProperty(PropertyName = "frequencies")]
			public ZenoGNSSPostProcessingData.Frequency Frequencies
			{
				get
				{
					return this.frequencies;
				}
				set
				{
					this.frequencies = value;
				}
			}

			[JsonProperty(PropertyName = "frequenciesIonoFree")]
			public ZenoGNSSPostProcessingData.Frequency FrequenciesIonoFree
			{
				get
				{
					return this.frequenciesIonoFree;
				}
				set
				{
					this.frequenciesIonoFree = value;
				}
			}

			[JsonProperty(PropertyName = "ionosphericModel")]
			public ZenoGNSSPostProcessingData.IonosphericModel IonosphericModel
			{
				get
				{
					return this.ionosphericModel;
				}
				set
				{
					this.ionosphericModel = value;
				}
			}

			[JsonProperty(PropertyName = "minDistanceForIonoFree")]
			public double MinDistanceForIonoFree
			{
				get
				{
					return this.minDistanceForIonoFree;
				}
				set
				{
					this.minDistanceForIonoFree = value;
				}
			}

			[JsonProperty(PropertyName = "minDurationForFloatSolution")]
			public int MinDurationForFloatSolution
			{
				get
				{
					return this.minDurationForFloatSolution;
				}
				set
				{
					this.minDurationForFloatSolution = value;
				}
			}

			[JsonProperty(PropertyName = "samplingRate")]
			public int SamplingRate
			{
				get
				{
					return this.samplingRate;
				}
				set
				{
					this.samplingRate = value;
				}
			}

			/// <summary>
			/// A single enum value despite the plural name, so it holds exactly one SatelliteSystem
			/// member.
			/// </summary>
			[JsonProperty(PropertyName = "satelliteSystems")]
			public ZenoGNSSPostProcessingData.SatelliteSystem SatelliteSystems
			{
				get
				{
					return this.satelliteSystems;
				}
				set
				{
					this.satelliteSystems = value;
				}
			}

			[JsonProperty(PropertyName = "solutionOptimization")]
			public ZenoGNSSPostProcessingData.SolutionOptimization SolutionOptimization
			{
				get
				{
					return this.solutionOptimization;
				}
				set
				{
					this.solutionOptimization = value;
				}
			}

			[JsonProperty(PropertyName = "solutionType")]
			public ZenoGNSSPostProcessingData.SolutionType SolutionType
			{
				get
				{
					return this.solutionType;
				}
				set
				{
					this.solutionType = value;
				}
			}

			[JsonProperty(PropertyName = "troposphericModel")]
			public ZenoGNSSPostProcessingData.TroposphericModel TroposphericModel
			{
				get
				{
					return this.troposphericModel;
				}
				set
				{
					this.troposphericModel = value;
				}
			}

			/// <summary>
			/// Sits beside SolutionType, which also has an XRTK member; the two are read
			/// independently, and nothing here makes them agree.
			/// </summary>
			[JsonProperty(PropertyName = "useXRTK")]
			public bool UseXRTK
			{
				get
				{
					return this.useXRTK;
				}
				set
				{
					this.useXRTK = value;
				}
			}

			private double cutOffAngle;

			private List<string> disabledSatellites;

			private ZenoGNSSPostProcessingData.EphemerisType ephemerisType;

			private double fixAmbiguitesUpTo;

			private ZenoGNSSPostProcessingData.Frequency frequencies;

			private ZenoGNSSPostProcessingData.Frequency frequenciesIonoFree;

			private ZenoGNSSPostProcessingData.IonosphericModel ionosphericModel;

			private double minDistanceForIonoFree;

			private int minDurationForFloatSolution;

			private int samplingRate;

			private ZenoGNSSPostProcessingData.SatelliteSystem satelliteSystems;

			private ZenoGNSSPostProcessingData.SolutionOptimization solutionOptimization;

			private ZenoGNSSPostProcessingData.SolutionType solutionType;

			private ZenoGNSSPostProcessingData.TroposphericModel troposphericModel;

			private bool useXRTK;
		}

		/// <summary>
		/// Payload under the root "results" key.
		/// </summary>
		public class Results
		{
			[JsonProperty(PropertyName = "usedAveragingSettings")]
			public ZenoGNSSPostProcessingData.AveragingSettings AveragingSettings
			{
				get
				{
					return this.averagingSettings;
				}
				set
				{
					this.averagingSettings = value;
				}
			}

			/// <summary>
			/// Null when the key is absent, empty for an empty JSON array.
			/// </summary>
			[JsonProperty(PropertyName = "points")]
			public List<ZenoGNSSPostProcessingData.Point> Points
			{
				get
				{
					return this.points;
				}
				set
				{
					this.points = value;
				}
			}

			/// <summary>
			/// A JSON object whose property names become the dictionary keys and whose values
			/// deserialize to Site. The default Dictionary comparer is ordinal and case-sensitive,
			/// so lookups must match the key casing exactly.
			/// </summary>
			[JsonProperty(PropertyName = "sites")]
			public Dictionary<string, ZenoGNSSPostProcessingData.Site> Sites
			{
				get
				{
					return this.sites;
				}
				set
				{
					this.sites = value;
				}
			}

			private ZenoGNSSPostProcessingData.AveragingSettings averagingSettings;

			private List<ZenoGNSSPostProcessingData.Point> points;

			private Dictionary<string, ZenoGNSSPostProcessingData.Site> sites;
		}

		/// <summary>
		/// Aggregate counts. The attributes here pass the key positionally rather than through
		/// PropertyName; both forms set the same JSON name.
		/// </summary>
		public class ResultSummary
		{
			[JsonProperty("filesCount")]
			public int FilesCount
			{
				get
				{
					return this.filesCount;
				}
				set
				{
					this.filesCount = value;
				}
			}

			/// <summary>
			/// An int like DataFile.Size, so a total above 2,147,483,647 fails to deserialize.
			/// </summary>
			[JsonProperty("filesSize")]
			public int FilesSize
			{
				get
				{
					return this.filesSize;
				}
				set
				{
					this.filesSize = value;
				}
			}

			/// <summary>
			/// The static, kinematic and total counts are separate fields, and none is computed
			/// from another. For this class, OccupationCount need not equal StaticOccupationCount
			/// plus KinematicOccupationCount.
			/// </summary>
			[JsonProperty("kinematicOccupationCount")]
			public int KinematicOccupationCount
			{
				get
				{
					return this.kinematicOccupationCount;
				}
				set
				{
					this.kinematicOccupationCount = value;
				}
			}

			[JsonProperty("kinematicPointCount")]
			public int KinematicPointCount
			{
				get
				{
					return this.kinematicPointCount;
				}
				set
				{
					this.kinematicPointCount = value;
				}
			}

			[JsonProperty("occupationCount")]
			public int OccupationCount
			{
				get
				{
					return this.occupationCount;
				}
				set
				{
					this.occupationCount = value;
				}
			}

			[JsonProperty("staticOccupationCount")]
			public int StaticOccupationCount
			{
				get
				{
					return this.staticOccupationCount;
				}
				set
				{
					this.staticOccupationCount = value;
				}
			}

			[JsonProperty("staticPointCount")]
			public int StaticPointCount
			{
				get
				{
					return this.staticPointCount;
				}
				set
				{
					this.staticPointCount = value;
				}
			}

			private int filesCount;

			private int filesSize;

			private int kinematicOccupationCount;

			private int kinematicPointCount;

			private int occupationCount;

			private int staticOccupationCount;

			private int staticPointCount;
		}

		/// <summary>
		/// Value type of Results.Sites; the dictionary key comes from the JSON property name, not
		/// from SiteCode or SiteId.
		/// </summary>
		public class Site
		{
			/// <summary>
			/// The three antenna offsets are plain doubles, and each becomes 0 when its key is
			/// absent.
			/// </summary>
			[JsonProperty(PropertyName = "antennaDeltaEasting")]
			public double AntennaDeltaEasting
			{
				get
				{
					return this.antennaDeltaEasting;
				}
				set
				{
					this.antennaDeltaEasting = value;
				}
			}

			[JsonProperty(PropertyName = "antennaDeltaHeight")]
			public double AntennaDeltaHeight
			{
				get
				{
					return this.antennaDeltaHeight;
				}
				set
				{
					this.antennaDeltaHeight = value;
				}
			}

			[JsonProperty(PropertyName = "antennaDeltaNorthing")]
			public double AntennaDeltaNorthing
			{
				get
				{
					return this.antennaDeltaNorthing;
				}
				set
				{
					this.antennaDeltaNorthing = value;
				}
			}

			[JsonProperty(PropertyName = "antennaType")]
			public string AntennaType
			{
				get
				{
					return this.antennaType;
				}
				set
				{
					this.antennaType = value;
				}
			}

			/// <summary>
			/// Typed as object, so Newtonsoft stores the JSON here as a JToken (JObject, JArray or
			/// JValue), or null, rather than as SiteCoordinate. Reading its fields needs a cast and
			/// a conversion such as ToObject&lt;T&gt;().
			/// </summary>
			[JsonProperty(PropertyName = "coordinates")]
			public object Coordinates
			{
				get
				{
					return this.coordinates;
				}
				set
				{
					this.coordinates = value;
				}
			}

			/// <summary>
			/// A string rather than a number, so whatever format the JSON uses is kept verbatim.
			/// </summary>
			[JsonProperty(PropertyName = "dataRate")]
			public string DataRate
			{
				get
				{
					return this.dataRate;
				}
				set
				{
					this.dataRate = value;
				}
			}

			[JsonProperty(PropertyName = "elevationMask")]
			public double ElevationMask
			{
				get
				{
					return this.elevationMask;
				}
				set
				{
					this.elevationMask = value;
				}
			}

			[JsonProperty(PropertyName = "height")]
			public double Height
			{
				get
				{
					return this.height;
				}
				set
				{
					this.height = value;
				}
			}

			[JsonProperty(PropertyName = "isAntennaCalibrationAvailable")]
			public bool IsAntennaCalibrationAvailable
			{
				get
				{
					return this.isAntennaCalibrationAvailable;
				}
				set
				{
					this.isAntennaCalibrationAvailable = value;
				}
			}

			/// <summary>
			/// Stored as sent; Results.Sites still holds entries marked deleted, because nothing
			/// here filters them.
			/// </summary>
			[JsonProperty(PropertyName = "isDeleted")]
			public bool IsDeleted
			{
				get
				{
					return this.isDeleted;
				}
				set
				{
					this.isDeleted = value;
				}
			}

			[JsonProperty(PropertyName = "lastUpdate")]
			public DateTime LastUpdate
			{
				get
				{
					return this.lastUpdate;
				}
				set
				{
					this.lastUpdate = value;
				}
			}

			/// <summary>
			/// Latitude, Longitude and Height are top-level values that are separate from
			/// Coordinates and are filled independently of it.
			/// </summary>
			[JsonProperty(PropertyName = "latitude")]
			public double Latitude
			{
				get
				{
					return this.latitude;
				}
				set
				{
					this.latitude = value;
				}
			}

			[JsonProperty(PropertyName = "longitude")]
			public double Longitude
			{
				get
				{
					return this.longitude;
				}
				set
				{
					this.longitude = value;
				}
			}

			[JsonProperty(PropertyName = "markerName")]
			public string MarkerName
			{
				get
				{
					return this.markerName;
				}
				set
				{
					this.markerName = value;
				}
			}

			[JsonProperty(PropertyName = "markerNumber")]
			public string MarkerNumber
			{
				get
				{
					return this.markerNumber;
				}
				set
				{
					this.markerNumber = value;
				}
			}

			[JsonProperty(PropertyName = "receiverType")]
			public string ReceiverType
			{
				get
				{
					return this.receiverType;
				}
				set
				{
					this.receiverType = value;
				}
			}

			/// <summary>
			/// A single SatelliteSystem member per site, Invalid (0) when absent.
			/// </summary>
			[JsonProperty(PropertyName = "satelliteSystem")]
			public ZenoGNSSPostProcessingData.SatelliteSystem SatelliteSystem
			{
				get
				{
					return this.satelliteSystem;
				}
				set
				{
					this.satelliteSystem = value;
				}
			}

			[JsonProperty(PropertyName = "siteCode")]
			public string SiteCode
			{
				get
				{
					return this.siteCode;
				}
				set
				{
					this.siteCode = value;
				}
			}

			/// <summary>
			/// An int that is distinct from both SiteCode and the dictionary key.
			/// </summary>
			[JsonProperty(PropertyName = "siteId")]
			public int SiteId
			{
				get
				{
					return this.siteId;
				}
				set
				{
					this.siteId = value;
				}
			}

			[JsonProperty(PropertyName = "siteName")]
			public string SiteName
			{
				get
				{
					return this.siteName;
				}
				set
				{
					this.siteName = value;
				}
			}

			[JsonProperty(PropertyName = "status")]
			public ZenoGNSSPostProcessingData.StatusType Status
			{
				get
				{
					return this.status;
				}
				set
				{
					this.status = value;
				}
			}

			private double antennaDeltaEasting;

			private double antennaDeltaHeight;

			private double antennaDeltaNorthing;

			private string antennaType;

			private object coordinates;

			private string dataRate;

			private double elevationMask;

			private double height;

			private bool isAntennaCalibrationAvailable;

			private bool isDeleted;

			private DateTime lastUpdate;

			private double latitude;

			private double longitude;

			private string markerName;

			private string markerNumber;

			private string receiverType;

			private ZenoGNSSPostProcessingData.SatelliteSystem satelliteSystem;

			private string siteCode;

			private int siteId;

			private string siteName;

			private ZenoGNSSPostProcessingData.StatusType status;
		}

		/// <summary>
		/// A height, latitude and longitude tagged with a SiteCoordinateType; its keys are given
		/// positionally, as in ResultSummary.
		/// </summary>
		public class SiteCoordinate
		{
			[JsonProperty("height")]
			public double Height
			{
				get
				{
					return this.height;
				}
				set
				{
					this.height = value;
				}
			}

			[JsonProperty("latitude")]
			public double Latitude
			{
				get
				{
					return this.latitude;
				}
				set
				{
					this.latitude = value;
				}
			}

			[JsonProperty("longitude")]
			public double Longitude
			{
				get
				{
					return this.longitude;
				}
				set
				{
					this.longitude = value;
				}
			}

			/// <summary>
			/// Defaults to Product (0) when the key is absent.
			/// </summary>
			[JsonProperty("type")]
			public ZenoGNSSPostProcessingData.SiteCoordinateType Type
			{
				get
				{
					return this.type;
				}
				set
				{
					this.type = value;
				}
			}

			private double height;

			private double latitude;

			private double longitude;

			private ZenoGNSSPostProcessingData.SiteCoordinateType type;
		}

		/// <summary>
		/// An accuracy block attached to a Position; all values are doubles and default to 0 when
		/// absent.
		/// </summary>
		public class Stochastics
		{
			[JsonProperty(PropertyName = "m0")]
			public double M0
			{
				get
				{
					return this.m0;
				}
				set
				{
					this.m0 = value;
				}
			}

			/// <summary>
			/// The six Q fields carry index pairs 11, 12, 13, 22, 23 and 33, the upper triangle (i
			/// &lt;= j) of a 3x3 grid. Lower-triangle entries are not stored, so code that needs a
			/// full 3x3 matrix must mirror them, for example setting entry 21 equal to Q12.
			/// </summary>
			[JsonProperty(PropertyName = "q11")]
			public double Q11
			{
				get
				{
					return this.q11;
				}
				set
				{
					this.q11 = value;
				}
			}

			[JsonProperty(PropertyName = "q12")]
			public double Q12
			{
				get
				{
					return this.q12;
				}
				set
				{
					this.q12 = value;
				}
			}

			[JsonProperty(PropertyName = "q13")]
			public double Q13
			{
				get
				{
					return this.q13;
				}
				set
				{
					this.q13 = value;
				}
			}

			[JsonProperty(PropertyName = "q22")]
			public double Q22
			{
				get
				{
					return this.q22;
				}
				set
				{
					this.q22 = value;
				}
			}

			[JsonProperty(PropertyName = "q23")]
			public double Q23
			{
				get
				{
					return this.q23;
				}
				set
				{
					this.q23 = value;
				}
			}

			[JsonProperty(PropertyName = "q33")]
			public double Q33
			{
				get
				{
					return this.q33;
				}
				set
				{
					this.q33 = value;
				}
			}

			private double m0;

			private double q11;

			private double q12;

			private double q13;

			private double q22;

			private double q23;

			private double q33;
		}

		/// <summary>
		/// Result coordinates in a local frame and in WGS84. Each frame has Cartesian X/Y/Z and
		/// latitude/longitude/height, and the local frame also has grid values. Baseline,
		/// Occupation and Point all read it from the key "values".
		/// </summary>
		public class Position
		{
			/// <summary>
			/// Five Stochastics blocks appear in this class: local Cartesian, local ellipsoidal,
			/// local grid, WGS84 Cartesian and WGS84 ellipsoidal. Each is null when its key is
			/// absent.
			/// </summary>
			[JsonProperty(PropertyName = "localPositionCartesianStochastics")]
			public ZenoGNSSPostProcessingData.Stochastics LocalCartesianStochastics
			{
				get
				{
					return this.localCartesianStochastics;
				}
				set
				{
					this.localCartesianStochastics = value;
				}
			}

			[JsonProperty(PropertyName = "localPositionEllipsoidalStochastics")]
			public ZenoGNSSPostProcessingData.Stochastics LocalEllipsoidalStochastics
			{
				get
				{
					return this.localEllipsoidalStochastics;
				}
				set
				{
					this.localEllipsoidalStochastics = value;
				}
			}

			[JsonProperty(PropertyName = "localGridEasting")]
			public double LocalGridEasting
			{
				get
				{
					return this.localGridEasting;
				}
				set
				{
					this.localGridEasting = value;
				}
			}

			/// <summary>
			/// LocalGridElliptic reads "localGridUpElliptic" and LocalGridOrthometric reads
			/// "localGridUpOrthometric"; the C# names drop the "Up".
			/// </summary>
			[JsonProperty(PropertyName = "localGridUpElliptic")]
			public double LocalGridElliptic
			{
				get
				{
					return this.localGridElliptic;
				}
				set
				{
					this.localGridElliptic = value;
				}
			}

			[JsonProperty(PropertyName = "localGridNorthing")]
			public double LocalGridNorthing
			{
				get
				{
					return this.localGridNorthing;
				}
				set
				{
					this.localGridNorthing = value;
				}
			}

			[JsonProperty(PropertyName = "localGridUpOrthometric")]
			public double LocalGridOrthometric
			{
				get
				{
					return this.localGridOrthometric;
				}
				set
				{
					this.localGridOrthometric = value;
				}
			}

			[JsonProperty(PropertyName = "localGridStochastics")]
			public ZenoGNSSPostProcessingData.Stochastics LocalGridStochastics
			{
				get
				{
					return this.localGridStochastics;
				}
				set
				{
					this.localGridStochastics = value;
				}
			}

			[JsonProperty(PropertyName = "localPositionHeight")]
			public double LocalHeight
			{
				get
				{
					return this.localHeight;
				}
				set
				{
					this.localHeight = value;
				}
			}

			[JsonProperty(PropertyName = "localPositionLatitude")]
			public double LocalLatitude
			{
				get
				{
					return this.localLatitude;
				}
				set
				{
					this.localLatitude = value;
				}
			}

			[JsonProperty(PropertyName = "localPositionLongitude")]
			public double LocalLongitude
			{
				get
				{
					return this.localLongitude;
				}
				set
				{
					this.localLongitude = value;
				}
			}

			[JsonProperty(PropertyName = "localPositionX")]
			public double LocalX
			{
				get
				{
					return this.localX;
				}
				set
				{
					this.localX = value;
				}
			}

			[JsonProperty(PropertyName = "localPositionY")]
			public double LocalY
			{
				get
				{
					return this.localY;
				}
				set
				{
					this.localY = value;
				}
			}

			[JsonProperty(PropertyName = "localPositionZ")]
			public double LocalZ
			{
				get
				{
					return this.localZ;
				}
				set
				{
					this.localZ = value;
				}
			}

			/// <summary>
			/// Uses the shared SolutionType scale and is Unknown when absent.
			/// </summary>
			[JsonProperty(PropertyName = "solutionType")]
			public ZenoGNSSPostProcessingData.SolutionType SolutionType
			{
				get
				{
					return this.solutionType;
				}
				set
				{
					this.solutionType = value;
				}
			}

			/// <summary>
			/// "Wgs84CartesianStochastics" and "Wgs84EllipsoidalStochastics" begin with a capital
			/// W, while the other wgs84 keys are lower case. Input also binds on a case-insensitive
			/// match, but output writes exactly this casing.
			/// </summary>
			[JsonProperty(PropertyName = "Wgs84CartesianStochastics")]
			public ZenoGNSSPostProcessingData.Stochastics WGS84CartesianStochastics
			{
				get
				{
					return this.wgs84CartesianStochastics;
				}
				set
				{
					this.wgs84CartesianStochastics = value;
				}
			}

			[JsonProperty(PropertyName = "Wgs84EllipsoidalStochastics")]
			public ZenoGNSSPostProcessingData.Stochastics WGS84EllipsoidalStochastics
			{
				get
				{
					return this.wgs84EllipsoidalStochastics;
				}
				set
				{
					this.wgs84EllipsoidalStochastics = value;
				}
			}

			/// <summary>
			/// A missing key gives 0, and for latitude or longitude 0 is a valid coordinate, so
			/// absence cannot be detected from the value alone.
			/// </summary>
			[JsonProperty(PropertyName = "wgs84Height")]
			public double WGS84Height
			{
				get
				{
					return this.wgs84Height;
				}
				set
				{
					this.wgs84Height = value;
				}
			}

			[JsonProperty(PropertyName = "wgs84Latitude")]
			public double WGS84Latitude
			{
				get
				{
					return this.wgs84Latitude;
				}
				set
				{
					this.wgs84Latitude = value;
				}
			}

			[JsonProperty(PropertyName = "wgs84Longitude")]
			public double WGS84Longitude
			{
				get
				{
					return this.wgs84Longitude;
				}
				set
				{
					this.wgs84Longitude = value;
				}
			}

			[JsonProperty(PropertyName = "wgs84X")]
			public double WGS84X
			{
				get
				{
					return this.wgs84X;
				}
				set
				{
					this.wgs84X = value;
				}
			}

			[JsonProperty(PropertyName = "wgs84Y")]
			public double WGS84Y
			{
				get
				{
					return this.wgs84Y;
				}
				set
				{
					this.wgs84Y = value;
				}
			}

			[JsonProperty(PropertyName = "wgs84Z")]
			public double WGS84Z
			{
				get
				{
					return this.wgs84Z;
				}
				set
				{
					this.wgs84Z = value;
				}
			}

			private ZenoGNSSPostProcessingData.Stochastics localCartesianStochastics;

			private ZenoGNSSPostProcessingData.Stochastics localEllipsoidalStochastics;

			private double localGridEasting;

			private double localGridElliptic;

			private double localGridNorthing;

			private double localGridOrthometric;

			private ZenoGNSSPostProcessingData.Stochastics localGridStochastics;

			private double localHeight;

			private double localLatitude;

			private double localLongitude;

			private double localX;

			private double localY;

			private double localZ;

			private ZenoGNSSPostProcessingData.SolutionType solutionType;

			private ZenoGNSSPostProcessingData.Stochastics wgs84CartesianStochastics;

			private ZenoGNSSPostProcessingData.Stochastics wgs84EllipsoidalStochastics;

			private double wgs84Height;

			private double wgs84Latitude;

			private double wgs84Longitude;

			private double wgs84X;

			private double wgs84Y;

			private double wgs84Z;
		}
	}
}

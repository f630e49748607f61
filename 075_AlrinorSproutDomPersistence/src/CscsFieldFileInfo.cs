#region Using Directives
using System;
using System.IO;
using System.Globalization;
using NLog;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
#endregion

namespace Alrinor.Sprout.Dom.Persistence
{
	/// <summary>
	/// Provides properties of the cscs field file.
	/// </summary>
	public sealed class CscsFieldFileInfo
	{
		#region Private fields

		/// <summary>
		/// Used only to report a missing model file during initialisation.
		/// </summary>
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Gets the default value.
		/// </summary>
		public static readonly CscsFieldFileInfo Default = new CscsFieldFileInfo
		{
			SystemKind = CoordinateSystemKind.ProjectionOnRealCoordinates,
			DatumKind = GeodeticDatumKind.Undefined,
			InterpolationKind = CscsInterpolationKind.Undefined,
			Name = string.Empty
		};

		private CscsCountryKind country;
		private DateTime created;
		private GeodeticDatumKind datumKind;
		private string fullPath;
		private CscsInterpolationKind interpolationKind;
		private CscsModelKind modelKind;
		private string name;
		private Vector2D northEastCorner;
		private string originalFileName;
		private Vector2D southWestCorner;
		private double spacingEastWest;
		private double spacingNorthSouth;
		private CoordinateSystemKind systemKind;

		#endregion

		#region Public properties

		/// <summary>
		/// Gets the <see cref="CscsCountryKind"/> country kind of this coordinate system.
		/// </summary>
		public CscsCountryKind Country
		{
			get { return this.country; }
		}

		/// <summary>
		/// Gets the creation date
		/// </summary>
		public DateTime Created
		{
			get { return created; }
		}

		/// <summary>
		/// Gets the datum kind.
		/// </summary>
		public GeodeticDatumKind DatumKind
		{
			get => this.datumKind;
			private set => this.datumKind = value;
		}

		/// <summary>
		/// Gets the file path.
		/// </summary>
		public string FullPath
		{
			get { return fullPath; }
		}

		/// <summary>
		/// Gets the interpolation kind.
		/// </summary>
		public CscsInterpolationKind InterpolationKind
		{
			get => this.interpolationKind;
			private set => this.interpolationKind = value;
		}

		/// <summary>
		/// Gets the model kind.
		/// </summary>
		public CscsModelKind ModelKind
		{
			get { return modelKind; }
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Name
		{
			get => this.name;
			private set => this.name = value;
		}

		/// <summary>
		/// Gets the northeast corner.
		/// </summary>
		public Vector2D NorthEastCorner
		{
			get { return northEastCorner; }
		}

		/// <summary>
		/// Gets the northeast corner x.
		/// </summary>
		public double NorthEastCornerX
		{
			get { return northEastCorner.X; }
		}

		/// <summary>
		/// Gets the northeast corner y.
		/// </summary>
		public double NorthEastCornerY
		{
			get { return northEastCorner.Y; }
		}

		/// <summary>
		/// Gets the original file name.
		/// </summary>
		public string OriginalFileName
		{
			get { return this.originalFileName; }
		}

		/// <summary>
		/// Gets the southwest corner.
		/// </summary>
		public Vector2D SouthWestCorner
		{
			get { return southWestCorner; }
		}

		/// <summary>
		/// Gets the southwest corner x.
		/// </summary>
		public double SouthWestCornerX
		{
			get { return southWestCorner.X; }
		}

		/// <summary>
		/// Gets the southwest corner y.
		/// </summary>
		public double SouthWestCornerY
		{
			get { return southWestCorner.Y; }
		}

		/// <summary>
		/// Gets the spacing in the east-west direction.
		/// </summary>
		public double SpacingEastWest
		{
			get { return spacingEastWest; }
		}

		/// <summary>
		/// Gets the spacing in the north-south direction.
		/// </summary>
		public double SpacingNorthSouth
		{
			get { return spacingNorthSouth; }
		}

		/// <summary>
		/// Gets the system kind.
		/// </summary>
		public CoordinateSystemKind SystemKind
		{
			get => this.systemKind;
			private set => this.systemKind = value;
		}

		#endregion

		#region Constructors

		internal CscsFieldFileInfo(ICscsModel cscsModel)
		{
			if (cscsModel == null)
			{
				throw new ArgumentNullException("cscsModel");
			}

			string cscsFileFullPath;

			// Prefer the model's own local file when it exists on disk; otherwise fall back to the
			// path the model manager derives for the model.
			if (string.IsNullOrEmpty(cscsModel.LocalFileName) == false && File.Exists(cscsModel.LocalFileName))
			{
				cscsFileFullPath = cscsModel.LocalFileName;
			}
			else
			{
				cscsFileFullPath = CscsModelManager.GetFullCscsModelFileName(cscsModel);
			}

			this.Initialize(cscsFileFullPath);
		}

		/// <summary>
		/// A null, empty or missing path still yields an instance, with model kind Unknown.
		/// </summary>
		internal CscsFieldFileInfo(string cscsFileFullPath)
		{
			this.Initialize(cscsFileFullPath);
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		private CscsFieldFileInfo()
		{ }

		#endregion

		#region Public methods

		/// <summary>
		/// Converts this file to a coordinate system.
		/// </summary>
		/// <param name="param">The <see cref="Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.CscsFieldFileConverterParam"/>.</param>
		public void Convert(CscsFieldFileConverterParam param)
		{
			if (param == null)
			{
				throw new ArgumentNullException("param");
			}
			// An Unknown model kind means Initialize did not read a file, so there is nothing to
			// convert.
			if (this.modelKind == CscsModelKind.Undefined)
			{
				throw new InvalidOperationException();
			}
			// The file is checked again here because it may have been removed after this instance
			// was created.
			if (File.Exists(this.fullPath) == false)
			{
				throw new InvalidOperationException();
			}
			var converter = new CscsFieldFileConverter();
			converter.Convert(this.fullPath, param);
		}

		/// <summary>
		/// Determines whether this cscs field file file info is assignable with transformationset.
		/// </summary>
		/// <param name="transformationSet">The <see cref="ITransformationSet"/></param>
		/// <returns>A bool.</returns>
		public bool IsAssignable(ITransformationSet transformationSet)
		{
			if (transformationSet == null)
			{
				throw new ArgumentNullException("transformationSet");
			}
			TransformationSetKind transformationSetKind = transformationSet.TransformationSetKind;
			// Polynomial transformation sets are never compatible, whatever the model kind, so
			// they are rejected before the model kind is examined.
			if (transformationSetKind == TransformationSetKind.Polynomial || transformationSetKind == TransformationSetKind.Polynomial2) return false;

			switch (this.modelKind)
			{
				// A local model needs neither ellipsoid nor projection; it fits an empty set or a
				// datum grid set.
				case CscsModelKind.Local:
					if (transformationSetKind == TransformationSetKind.None) return true;
					return transformationSetKind == TransformationSetKind.DatumGrid;

				case CscsModelKind.Grid:
					// A grid model needs an ellipsoid before any transformation kind is
					// considered.
					if (transformationSet.HasEllipsoid() == false) return false;
					if (transformationSetKind == TransformationSetKind.None) return true;
					// A datum grid set is accepted for a grid model only if it carries no
					// transformation of its own.
					if (transformationSetKind == TransformationSetKind.DatumGrid) return transformationSet.HasTransformation() == false;
					return false;

				case CscsModelKind.Polynomial:
					return transformationSet.HasProjection();

				case CscsModelKind.GeodeticCartesian:
					return transformationSet.HasEllipsoid();
			}

			// Unknown and any other model kinds are never assignable.
			return false;
		}

		/// <summary>
		/// Determines whether this instance is assignable.
		/// </summary>
		/// <param name="transformationSet">The <see cref="ITransformationSet"/>.</param>
		/// <param name="ellipsoid">The <see cref="IEllipsoid"/>.</param>
		/// <param name="projection">The <see cref="IProjection"/>.</param>
		/// <returns>A bool.</returns>
		public bool IsAssignable(ITransformationSet transformationSet, IEllipsoid ellipsoid, IProjection projection)
		{
			if (transformationSet == null)
			{
				throw new ArgumentNullException("transformationSet");
			}
			if (ellipsoid == null)
			{
				throw new ArgumentNullException("ellipsoid");
			}
			if (projection == null)
			{
				throw new ArgumentNullException("projection");
			}
			TransformationSetKind transformationSetKind = transformationSet.TransformationSetKind;
			// Polynomial transformation sets are never compatible, whatever the model kind, so
			// they are rejected before the model kind is examined.
			if (transformationSetKind == TransformationSetKind.Polynomial || transformationSetKind == TransformationSetKind.Polynomial2) return false;
			// The ellipsoid counts as defined only when both semi-major axis and flattening are
			// non-zero; a NaN in either is treated as not equal to zero by the NaN-aware
			// comparison.
			var flag = MathPrecision.AlmostEqualNaNAware(ellipsoid.SemiMajorAxis, 0) == false && MathPrecision.AlmostEqualNaNAware(ellipsoid.Flattening, 0) == false;
			// A projection counts as set only when its parameters are present.
			var isProjectionSet = projection.ProjectionParam != null;
			switch (this.modelKind)
			{
				case CscsModelKind.Local:
					if (transformationSetKind == TransformationSetKind.None) return true;
					return transformationSetKind == TransformationSetKind.DatumGrid;

				case CscsModelKind.Grid:
					if (flag == false) return false;
					if (transformationSetKind == TransformationSetKind.None) return true;
					// A datum grid set is accepted for a grid model only if it carries no
					// transformation of its own.
					if (transformationSetKind == TransformationSetKind.DatumGrid) return transformationSet.HasTransformation() == false;
					return false;

				case CscsModelKind.Polynomial:
					return isProjectionSet;

				case CscsModelKind.GeodeticCartesian:
					return flag;
			}

			// Unknown and any other model kinds are never assignable.
			return false;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Initializes the specified cscs file.
		/// </summary>
		/// <param name="cscsFileFullPath">The CSCS file full path name.</param>
		private void Initialize(string cscsFileFullPath)
		{
			// Start as Unknown so a missing or unreadable path leaves the instance marked
			// unusable; Convert checks this and throws.
			this.modelKind = CscsModelKind.Undefined;
			// A null, empty or nonexistent path is not an error here: only a warning is logged,
			// and every other field keeps its default value (null strings, zero spacing and
			// corners).
			if (string.IsNullOrEmpty(cscsFileFullPath) == false && File.Exists(cscsFileFullPath))
			{
				using (CscsFieldFile cscsFieldFile = new CscsFieldFile(cscsFileFullPath))
				{
					this.SystemKind = cscsFieldFile.SystemKind;
					this.DatumKind = cscsFieldFile.DatumKind;
					this.country = cscsFieldFile.Country;
					this.created = cscsFieldFile.Created;
					// The backing field is assigned directly; the result is the same as going
					// through the private setter.
					this.interpolationKind = cscsFieldFile.InterpolationKind;
					this.modelKind = cscsFieldFile.ModelKind;
					this.Name = cscsFieldFile.Name;
					this.northEastCorner = cscsFieldFile.NorthEastCorner;
					this.originalFileName = cscsFieldFile.OriginalFileName;
					this.southWestCorner = cscsFieldFile.SouthWestCorner;
					this.spacingEastWest = cscsFieldFile.SpacingEastWest;
					this.spacingNorthSouth = cscsFieldFile.SpacingNorthSouth;
					// The path is stored only when the file was opened, so FullPath stays null for
					// an instance whose file was not found.
					this.fullPath = cscsFileFullPath;
				}
				return;
			}
			Logger.Warn(string.Format(CultureInfo.InvariantCulture, "The cscs file {0} has not found", cscsFileFullPath));
		}

		#endregion

	}
}

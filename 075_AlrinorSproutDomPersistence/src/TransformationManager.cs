using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using NLog;
using Approx1DTransformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Approx1DTransformation;
using Helmert2DTransformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Helmert2DTransformation;
using Transformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation;

namespace Alrinor.Sprout.Dom.Persistence
{
	/// <summary>
	/// Manages transformation objects.
	/// </summary>
	public sealed class TransformationManager : ManagerConfiguration
	{
		/// <summary>
		/// Lazy&lt;T&gt; with the default mode is thread-safe, so only one manager is ever built,
		/// even when several threads ask for Instance at once.
		/// </summary>
		private static readonly Lazy<TransformationManager> InstanceField = new Lazy<TransformationManager>(() => new TransformationManager());
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Keyed by transformation parameters rather than by name, so a transformation can be
		/// matched to a predefined one by its values alone. Built on first use from
		/// PredefinedEntities.
		/// </summary>
		private readonly Lazy<Dictionary<ITransformation, Transformation>> transformations;
		private Dictionary<string, Transformation> predefinedEntities;
		private readonly Dictionary<string, PredefinedTransformation> predefinedTransformationsByName;

		#region Constructors and Destructors

		/// <summary>
		/// Reads the predefined transformations from the file SourceFileLastModified names, as the
		/// other managers do; no file, or one that can't be read (logged), gives none.
		/// </summary>
		private TransformationManager()
		{
			this.predefinedTransformationsByName = new Dictionary<string, PredefinedTransformation>();
			var fileName = GetPredefinedFullFileName("ITransformationManager.xml");
			try
			{
				var items = fileName == null ? null : ReadAndValidate(fileName)?.Transformations?.PredefinedTransformation;
				this.predefinedTransformationsByName = items?.ToDictionary(t => t.NeutralName.Name) ?? this.predefinedTransformationsByName;
			}
			catch (Exception e)
			{
				Logger.Error(e, "The predefined transformations file '{0}' could not be read.", fileName);
			}

			this.predefinedEntities = this.GetTransformations().ToDictionary(t => t.Name);
			this.transformations = new Lazy<Dictionary<ITransformation, Transformation>>(() => this.PredefinedEntities.Values
				.GroupBy(t => (ITransformation)t, TransformationParamComparer.Instance)
				.ToDictionary(g => g.Key, g => g.First(), TransformationParamComparer.Instance));
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <value>The instance.</value>
		public static TransformationManager Instance
		{
			get
			{
				return InstanceField.Value;
			}
		}

		/// <summary>
		///   Gets the source file last modified.
		/// </summary>
		/// <value>The source file last modified.</value>
		public static DateTime SourceFileLastModified
		{
			// Reads the file time from disk on every call, so the result follows changes to the
			// file while the process runs.
			get { return GetPredefinedFullFileName("ITransformationManager.xml") is string path ? File.GetLastWriteTime(path) : DateTime.FromFileTime(0); }
		}

		/// <summary>
		///   Gets the predefined entities.
		/// </summary>
		/// <value>
		///   The predefined entities.
		/// </value>
		/// <remarks>
		///   Requires lock on <see cref = "PredefinedEntities" />.
		/// </remarks>
		public Dictionary<string, Transformation> PredefinedEntities
		{
			get
			{
				return this.predefinedEntities;
			}

			set
			{
				this.predefinedEntities = value;
			}
		}

		/// <summary>
		///   Gets the predefined transformations.
		/// </summary>
		/// <value>
		///   The predefined transformations.
		/// </value>
		public Dictionary<string, PredefinedTransformation> PredefinedTransformations
		{
			get
			{
				return this.predefinedTransformationsByName;
			}
		}
		#endregion

		#region Public Methods and Operators

		/// <summary>
		///   Gets the display name associated with specified neutral name.
		/// </summary>
		/// <param name="neutralName">Neutral name.</param>
		/// <param name="culture">Culture for which display name is retrieved.</param>
		/// <returns>The display name.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="neutralName" /> is <see langword="null" />.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="culture" /> is <see langword="null" />.</exception>
		public override string GetDisplayName(string neutralName, CultureInfo culture)
		{
			if (neutralName == null)
			{
				throw new ArgumentNullException(nameof(neutralName));
			}

			if (culture == null)
			{
				throw new ArgumentNullException(nameof(culture));
			}

			// Display names are cached per culture name, and names within a culture are compared
			// ignoring case. The first result is kept for good: an unknown neutral name is cached
			// as itself, and it stays so even if a predefined transformation with that name turns
			// up later.
			return this.DisplayNames.GetOrAdd(culture.Name, _ => new ConcurrentDictionary<string, string>(StringComparer.InvariantCultureIgnoreCase))
				.GetOrAdd(neutralName, n =>
					{
						if (this.PredefinedTransformations.TryGetValue(n, out var transformation))
						{
							return GetDisplayName(transformation, culture);
						}

						// localisation not found, return neutral name
						return n;
					});
		}

		/// <summary>
		///   Gets the display name associated with specified neutral name.
		/// </summary>
		/// <param name="neutralName">Neutral name.</param>
		/// <returns>The display name.</returns>
		/// <remarks>
		///   The localization data for current UI culture is retrieved.
		/// </remarks>
		/// <exception cref="ArgumentNullException"><paramref name="neutralName" /> is <see langword="null" />.</exception>
		public string GetDisplayName(string neutralName)
		{
			return ((ManagerConfiguration)this).GetDisplayName(neutralName, CultureInfo.CurrentUICulture);
		}

		/// <summary>
		///   Lists the transformations.
		/// </summary>
		/// <returns>A list of all predefined transformation.</returns>
		public List<Transformation> GetTransformations()
		{
			// Builds new Transformation objects on each call, so changing them does not touch the
			// stored definitions.
			return this.PredefinedTransformations.Values.Select(this.CreateTransformation).ToList();
		}

		/// <summary>
		/// Imports a transformation
		/// </summary>
		/// <param name="targetUnit">Target catalog operation unit.</param>
		/// <param name="transformation">Transformation to be imported.</param>
		/// <param name="existingTransformations">All existing transformations.</param>
		/// <returns>Flag whether the transformation was imported or not.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="targetUnit" /> is <see langword="null" />.
		/// <para>- or -</para>
		/// <paramref name="transformation" /> is <see langword="null" />.
		/// <para>- or -</para>
		/// <paramref name="existingTransformations" /> is <see langword="null" />.</exception>
		/// <exception cref="ArgumentException"><paramref name="transformation" /> is invalid.</exception>
		public bool ImportTransformation(
			ICatalogOperationUnit targetUnit,
			ref Transformation transformation,
			IDictionary<string, Transformation> existingTransformations)
		{
			if (targetUnit == null)
			{
				throw new ArgumentNullException(nameof(targetUnit));
			}

			if (transformation == null)
			{
				throw new ArgumentNullException(nameof(transformation));
			}

			if (!transformation.IsValid)
			{
				throw new ArgumentException("Transformation is invalid.", nameof(transformation));
			}

			if (existingTransformations == null)
			{
				throw new ArgumentNullException(nameof(existingTransformations));
			}

			// The lookup order matters. Names in the target catalogue are checked first, then
			// predefined names, then predefined parameter values. A catalogue entry with the same
			// name therefore wins over a predefined one.
			if (existingTransformations.TryGetValue(transformation.Name, out Transformation existing))
			{
				// The values are equal, so the caller gets the stored instance through the ref
				// parameter. Nothing is written, and false means nothing was imported.
				if (transformation.Equals(existing))
				{
					transformation = existing;
					return false;
				}

				// error -> name identical but different values
				HashSet<string> usedNames = existingTransformations.Values
					.Where(e => !string.IsNullOrEmpty(e?.Name))
					.Select(e => e.Name)
					.ToHashSet();

				// The names are the same but the values differ, so the incoming transformation is
				// renamed with a number that is not yet used in the catalogue. Only then is it
				// stored, so the existing entry is never overwritten.
				transformation.Name = NumberedNameBuilder.AppendNumberIfNameExits(transformation.Name, usedNames);
				targetUnit.Put(transformation, false);
				return true;
			}

			// create it
			if (this.PredefinedEntities.TryGetValue(transformation.Name, out var predefinedTransformation))
			{
				if (transformation.Equals(predefinedTransformation))
				{
					transformation = predefinedTransformation;
					return false;
				}

				// The free number must avoid both predefined names and catalogue names. Otherwise
				// a later registration or import could clash with the renamed entry.
				HashSet<string> usedNames = this.PredefinedEntities.Values
					.Where(e => !string.IsNullOrEmpty(e?.Name))
					.Select(e => e.Name)
					.ToHashSet();
				usedNames.AddRange(existingTransformations.Values
					.Where(e => !string.IsNullOrEmpty(e?.Name))
					.Select(e => e.Name));

				transformation.Name = NumberedNameBuilder.AppendNumberIfNameExits(transformation.Name, usedNames);
				targetUnit.Put(transformation, false);
				return true;
			}

			// No name matched, but the parameter values may still equal a predefined
			// transformation. If so, an existing catalogue entry under the predefined name is
			// preferred. Otherwise the shared predefined instance is handed back without being
			// stored.
			if (this.transformations.Value.TryGetValue(transformation, out predefinedTransformation))
			{
				if (existingTransformations.TryGetValue(predefinedTransformation.Name, out existing))
				{
					// do not try to move cached transformation. it may be used by an other coordinate system
					transformation = existing;
					return false;
				}

				// do not try to move cached transformation. it may be used by an other coordinate system
				transformation = predefinedTransformation;
				return false;
			}

			// The transformation is new by name and by value, so it is stored under its own name.
			targetUnit.Put(transformation, false);

			return true;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Determines whether the specified transformation is predefined.
		/// </summary>
		/// <param name="neutralName">Neutral name of transformation to check.</param>
		/// <returns><see langword="true" /> if the transformation is predefined, <see langword="false" /> otherwise.
		/// </returns>
		public bool IsPredefined(string neutralName)
		{
			// A null name is reported as not predefined rather than throwing.
			return neutralName != null && this.PredefinedTransformations.ContainsKey(neutralName);
		}

		/// <summary>
		/// Determines whether the specified transformation is predefined.
		/// </summary>
		/// <param name="transformation">Transformation to check.</param>
		/// <returns><see langword="true" /> if the transformation is predefined, <see langword="false" /> otherwise.
		/// </returns>
		public bool IsPredefined(ITransformation transformation)
		{
			// This throws NullReferenceException when transformation is null, because there is no
			// argument check here.
			return this.IsPredefined(transformation.Name);
		}

		/// <summary>
		/// Inserts all predefined transformations to the target databse.
		/// </summary>
		/// <param name="operationUnitProvider">Operation unit provider.</param>
		/// <exception cref="ArgumentNullException"><paramref name="operationUnitProvider" /> is <see langword="null" />.</exception>
		public void RegisterPredefinedTransformations(ICatalogOperationUnitProvider operationUnitProvider)
		{
			if (operationUnitProvider == null)
			{
				throw new ArgumentNullException(nameof(operationUnitProvider));
			}

			// Registration writes, so it needs a read-write unit. The unit is disposed even if
			// registration fails.
			using (ICatalogOperationUnit readWithUnit = operationUnitProvider.BeginReadWrite())
			{
				this.RegisterPredefinedTransformations(readWithUnit);
			}
		}

		/// <summary>
		/// Inserts all predefined transformations to the target catalog.
		/// </summary>
		/// <param name="operationUnit">Operation unit</param>
		/// <exception cref="ArgumentNullException"><paramref name="operationUnit" /> is <see langword="null" />.</exception>
		public void RegisterPredefinedTransformations(ICatalogOperationUnit operationUnit)
		{
			if (operationUnit == null)
			{
				throw new ArgumentNullException(nameof(operationUnit));
			}

			// Each predefined transformation is a new instance here, so the ones put into the
			// catalogue are not the shared cached objects.
			List<Transformation> predefinedTransformations = Instance.GetTransformations();
			if (predefinedTransformations.Count == 0)
			{
				return;
			}

			// ToDictionary throws ArgumentException if the catalogue already holds two
			// transformations with the same name.
			Dictionary<string, Transformation> existingTransformations = operationUnit.Get<Transformation>().ToDictionary(t => t.Name);

			foreach (Transformation transformation in predefinedTransformations)
			{
				if (existingTransformations.TryGetValue(transformation.Name, out Transformation existingTransformation))
				{
					// An entry with the same name and the same values is left untouched, so
					// running registration again does nothing.
					if (existingTransformation.Equals(transformation))
					{
						continue;
					}

					Logger.Warn("Modifying transformation '{0}' bacause it differs from predefined one.", existingTransformation.Name);
					// The existing record is updated in place with the predefined values rather
					// than replaced. This keeps the identity of the stored object that others may
					// refer to.
					existingTransformation.Name = transformation.Name;
					existingTransformation.TransformationParam = transformation.TransformationParam;
					existingTransformation.ControlPointPairs = transformation.ControlPointPairs;
					operationUnit.Update(existingTransformation);
				}
				else
				{
					operationUnit.Put(transformation, false);
				}
			}
		}

		/// <summary>
		/// Tries to resolve the transformation against the transformations stored in the catalog and the 
		/// 'global' predefined <see cref="Transformation"/> instances. If an equal transformation is found it is used; 
		/// if only the name is already taken by a different transformation, <paramref name="transformation"/> is renamed.
		/// </summary>
		/// <param name="operationUnitProvider">The operation unit provider.</param>
		/// <param name="transformation">The transformation to check.</param>
		/// <returns>
		/// <see langword="true"/> if the transformation could be resolved, <see langword="false"/> otherwise.
		/// </returns>
		/// <exception cref="ArgumentNullException">parameter is <see langword="null" /></exception>
		public bool TryGetTransformation(ICatalogOperationUnitProvider operationUnitProvider, ref Transformation transformation)
		{
			if (operationUnitProvider == null)
			{
				throw new ArgumentNullException(nameof(operationUnitProvider));
			}

			// Resolving only reads, so a read-only unit is enough.
			using (ICatalogOperationUnit operationUnit = operationUnitProvider.BeginRead())
			{
				return this.TryGetTransformation(operationUnit, ref transformation);
			}
		}

		/// <summary>
		/// Tries to resolve the transformation against the transformations stored in the catalog and the 
		/// 'global' predefined <see cref="Transformation"/> instances. If an equal transformation is found it is used; 
		/// if only the name is already taken by a different transformation, <paramref name="transformation"/> is renamed.
		/// </summary>
		/// <param name="operationUnit">The operation unit.</param>
		/// <param name="transformation">The transformation to check.</param>
		/// <returns>
		/// <see langword="true"/> if the transformation could be resolved, <see langword="false"/> otherwise.
		/// </returns>
		/// <exception cref="ArgumentNullException">parameter is <see langword="null" /></exception>
		public bool TryGetTransformation(ICatalogOperationUnit operationUnit, ref Transformation transformation)
		{
			if (operationUnit == null)
			{
				throw new ArgumentNullException(nameof(operationUnit));
			}

			if (transformation == null)
			{
				throw new ArgumentNullException(nameof(transformation));
			}

			if (!transformation.IsValid)
			{
				throw new ArgumentException("Transformation is invalid.", nameof(transformation));
			}

			// Duplicate names in the catalogue do not throw here. TryAdd keeps the first entry and
			// the later ones are only logged.
			Dictionary<string, Transformation> existingByName = new Dictionary<string, Transformation>();
			foreach (Transformation existingTransformation in operationUnit.Get<Transformation>())
			{
				if (!existingByName.TryAdd(existingTransformation.Name, existingTransformation))
				{
					Logger.Warn(string.Format(CultureInfo.InvariantCulture, "Transformation object instance '{0}' has been already added to this content. Adding by value.", existingTransformation.Name));
				}
			}

			if (existingByName.TryGetValue(transformation.Name, out Transformation existing))
			{
				// The values are equal, so the stored instance replaces the caller's, and true
				// means it is resolved.
				if (object.Equals(transformation, existing))
				{
					transformation = existing;
					return true;
				}

				HashSet<string> usedNames = existingByName.Values
					.Where(t => !string.IsNullOrEmpty(t?.Name))
					.Select(t => t.Name)
					.ToHashSet();
				// The name is taken by different values. The transformation is renamed to a free
				// numbered name, and false tells the caller it still has to be stored.
				transformation.Name = NumberedNameBuilder.AppendNumberIfNameExits(transformation.Name, usedNames);
				return false;
			}

			if (this.PredefinedEntities.TryGetValue(transformation.Name, out Transformation global))
			{
				if (object.Equals(transformation, global))
				{
					return false;
				}

				// The renaming must avoid both predefined names and catalogue names.
				HashSet<string> names = this.PredefinedEntities.Values
					.Where(t => !string.IsNullOrEmpty(t?.Name))
					.Select(t => t.Name)
					.ToHashSet();
				names.AddRange(existingByName.Values
					.Where(t => !string.IsNullOrEmpty(t?.Name))
					.Select(t => t.Name));
				transformation.Name = NumberedNameBuilder.AppendNumberIfNameExits(transformation.Name, names);
				return false;
			}

			// Matches on parameter values through the comparer used by the lookup, independent of
			// the name.
			if (!this.transformations.Value.TryGetValue(transformation, out global))
			{
				return false;
			}

			// detected predefined transformation
			if (existingByName.TryGetValue(global.Name, out existing))
			{
				transformation = existing;
				return true;
			}

			transformation = global;
			return true;
		}
		#endregion

		private static string GetDisplayName(object predefinedTransformation, object culture)
		{
			CultureInfo currentCulture = (CultureInfo)culture;
			// Walks up the culture chain until the invariant culture is reached. For example
			// "de-CH" is tried, then "de". If no culture matches, the neutral name is returned.
			while (!currentCulture.Equals(CultureInfo.InvariantCulture))
			{
				// Culture codes in the stored names are compared ignoring case, so "DE-ch" matches
				// "de-CH".
				TransformationName name = ((PredefinedTransformation)predefinedTransformation).AllNames.FirstOrDefault(nc => string.Equals(nc.Culture, currentCulture.Name, StringComparison.InvariantCultureIgnoreCase));
				if (name != null)
				{
					return name.Name;
				}

				currentCulture = currentCulture.Parent;
			}

			return ((PredefinedTransformation)predefinedTransformation).NeutralName.Name;
		}

		private static CoordinateSystemXml ReadAndValidate(object inputFileName)
		{
			XmlSchema xmlSchema = null;
			// The schema is the XML Schema definition embedded in System.Xml. If the resource is
			// missing, the schema stays null and the method throws before reading the input file.
			Stream stream = Assembly.GetAssembly(typeof(XmlSchema)).GetManifestResourceStream("System.Xml.Resources.XMLSchema.xsd");
			try
			{
				if (stream != null)
				{
					xmlSchema = XmlSchema.Read(stream, (s, a) => { });
				}
			}
			finally
			{
				stream?.Dispose();
			}

			Exception firstValidationException = null;
			if (xmlSchema == null)
			{
				throw new InvalidOperationException("Xml scheme could not be loaded");
			}

			XmlSchemaSet xmlSchemaSet = new XmlSchemaSet();
			_ = xmlSchemaSet.Add(xmlSchema);
			XmlReaderSettings settings = new XmlReaderSettings
			{
				Schemas = xmlSchemaSet, ValidationType = ValidationType.Schema, ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings | XmlSchemaValidationFlags.ProcessIdentityConstraints
			};
			// Only the first error is kept and warnings are ignored. Deserialisation goes on to
			// the end, and the first error is thrown afterwards.
			settings.ValidationEventHandler += (s, a) =>
			{
				if (a.Severity == XmlSeverityType.Error && firstValidationException == null)
				{
					firstValidationException = a.Exception;
				}
			};
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(CoordinateSystemXml));
			CoordinateSystemXml result;
			// The reader created over the file stream is not disposed separately. It is only
			// released together with the file stream when the using block ends.
			using (FileStream fileStream = File.OpenRead((string)inputFileName))
			{
				result = (CoordinateSystemXml)xmlSerializer.Deserialize(XmlReader.Create(fileStream, settings));
			}

			if (firstValidationException != null)
			{
				throw firstValidationException;
			}

			return result;
		}

		/// <summary>
		/// Turns a stored definition into the parameter object used for calculation. Null input
		/// gives null, which lets nested parts of hybrid, one-step and two-step definitions be left
		/// out.
		/// </summary>
		private ITransformationParam GetTransformationParameters(object predefinedTransformationParameters)
		{
			if (predefinedTransformationParameters == null)
			{
				return null;
			}

			if (predefinedTransformationParameters is Approx1DTransformation predefinedApprox1DTransformationParameters)
			{
				Approx1D approx1DTransformationParameters = new Approx1D
				{
					A = predefinedApprox1DTransformationParameters.A,
					B = predefinedApprox1DTransformationParameters.B,
					C = predefinedApprox1DTransformationParameters.C,
					Barycentre = new Vector2D(predefinedApprox1DTransformationParameters.X0, predefinedApprox1DTransformationParameters.Y0),
					HeightKind = predefinedApprox1DTransformationParameters.HeightKind
				};

				return approx1DTransformationParameters;
			}

			if (predefinedTransformationParameters is Helmert2DTransformation predefinedHelmert2DTransformationParameters)
			{
				Helmert2D helmertTransformationParameters = new Helmert2D
				{
					RotationOrigin = new Vector2D(predefinedHelmert2DTransformationParameters.RotationOriginX, predefinedHelmert2DTransformationParameters.RotationOriginY),
					Rotation = (predefinedHelmert2DTransformationParameters.Rotation / 3600d).ToRawAngle(AngularUnit.DecimalDegrees),
					Shift = new Vector2D(predefinedHelmert2DTransformationParameters.ShiftX, predefinedHelmert2DTransformationParameters.ShiftY),
					Scale = predefinedHelmert2DTransformationParameters.Scale,
					ModelKind = predefinedHelmert2DTransformationParameters.ModelKind
				};

				return helmertTransformationParameters;
			}

			if (predefinedTransformationParameters is Helmert3DTransformation predefinedHelmert3DTransformationParameters)
			{
				Helmert3D helmert3DTransformationParameters = new Helmert3D
				{
					Rotation = new Vector3D(
						(predefinedHelmert3DTransformationParameters.RotationX / 3600d).ToRawAngle(AngularUnit.DecimalDegrees),
						(predefinedHelmert3DTransformationParameters.RotationY / 3600d).ToRawAngle(AngularUnit.DecimalDegrees),
						(predefinedHelmert3DTransformationParameters.RotationZ / 3600d).ToRawAngle(AngularUnit.DecimalDegrees)),
					RotationOrigin = new Vector3D(
							predefinedHelmert3DTransformationParameters.RotationOriginX, 
							predefinedHelmert3DTransformationParameters.RotationOriginY, 
							predefinedHelmert3DTransformationParameters.RotationOriginZ),
					Shift = new Vector3D(
							predefinedHelmert3DTransformationParameters.ShiftX,
							predefinedHelmert3DTransformationParameters.ShiftY,
							predefinedHelmert3DTransformationParameters.ShiftZ),
					Scale = predefinedHelmert3DTransformationParameters.Scale,
					ModelKind = predefinedHelmert3DTransformationParameters.ModelKind,
					HeightKind = predefinedHelmert3DTransformationParameters.HeightKind
				};

				return helmert3DTransformationParameters;
			}

			if (predefinedTransformationParameters is Hybrid3DTransformation predefinedHybrid3DTransformationParameters)
			{
				Hybrid3D hybrid3DTransformationParameters = new Hybrid3D
				{
					HeightTransformation = this.GetTransformationParameters(predefinedHybrid3DTransformationParameters.Approx1DTransformation),
					PositionTransformation = this.GetTransformationParameters(predefinedHybrid3DTransformationParameters.Helmert2DTransformation),
					HeightKind = predefinedHybrid3DTransformationParameters.HeightKind
				};

				return hybrid3DTransformationParameters;
			}

			if (predefinedTransformationParameters is OnestepTransformation predefinedOneStepTransformationParameters)
			{
				Onestep onestep = new Onestep
				{
					HeightTransformation = this.GetTransformationParameters(predefinedOneStepTransformationParameters.HeighTransformation),
					PositionTransformation = this.GetTransformationParameters(predefinedOneStepTransformationParameters.PositionTransformation),
					OriginalProjectionName = predefinedOneStepTransformationParameters.OriginalProjectionName.Name,
					Projection = ProjectionManager.GetProjectionParameters(predefinedOneStepTransformationParameters.Projection),
					HeightKind = predefinedOneStepTransformationParameters.HeightKind
				};

				return onestep;
			}
			
			if (predefinedTransformationParameters is TwostepTransformation predefinedTwoStepTransformationParameters)
			{
				Twostep twostep = new Twostep
				{
					HeightTransformation = this.GetTransformationParameters(predefinedTwoStepTransformationParameters.HeighTransformation),
					PositionTransformation = this.GetTransformationParameters(predefinedTwoStepTransformationParameters.PositionTransformation),
					OriginalProjectionName = predefinedTwoStepTransformationParameters.OriginalProjectionName.Name,
					Projection = ProjectionManager.GetProjectionParameters(predefinedTwoStepTransformationParameters.Projection),
					OriginalDatumTransformationName = predefinedTwoStepTransformationParameters.OriginalDatumTransformationName.Name,
					DatumTransformation = this.GetTransformationParameters(predefinedTwoStepTransformationParameters.DatumTransformation) as IHelmert3D,
					Ellipsoid = new Ellipsoid
					{
						Name = predefinedTwoStepTransformationParameters.Ellipsoid.NeutralName.Name,
						SemiMajorAxis = predefinedTwoStepTransformationParameters.Ellipsoid.SemiMajorAxis,
						Flattening = predefinedTwoStepTransformationParameters.Ellipsoid.Flattening
					},
					HeightKind = predefinedTwoStepTransformationParameters.HeightKind
				};

				return twostep;
			}

			throw new ArgumentNullException("predefinedTransformation.Item");
		}

		private Dictionary<ITransformation, Transformation> CreateTransformationLookup()
		{
			// The key is the transformation itself, compared by parameter values. If two
			// predefined entries have equal values, ToDictionary throws ArgumentException.
			return this.PredefinedEntities.Values.ToDictionary(t => (ITransformation)t, TransformationParamComparer.Instance);
		}

		/// <summary>
		/// Only the neutral name and the parameters are copied.
		/// </summary>
		private Transformation CreateTransformation(PredefinedTransformation t)
		{
			return new Transformation
			{
				Name = t.NeutralName.Name,
				TransformationParam = this.GetTransformationParameters(t.Item)
			};
		}
	}
}

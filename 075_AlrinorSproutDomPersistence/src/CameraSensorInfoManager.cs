using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using NLog;

namespace Alrinor.Sprout.Dom.Persistence
{
	/// <summary>
	/// Provides access to the camera sensor information.
	/// </summary>
	public sealed class CameraSensorInfoManager : ManagerConfiguration
	{
		#region static fields

		/// <summary>
		/// Retrieves an instance of the camera sensor information manager.
		/// </summary>
		private static readonly Lazy<CameraSensorInfoManager> InstanceField = new Lazy<CameraSensorInfoManager>(() => new CameraSensorInfoManager());

		/// <summary>
		/// Enables logging in this manager.
		/// </summary>
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		#endregion

		#region fields

		/// <summary>
		/// Holds all camera sensors that are defined in <see cref="CameraSensors"/>.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, CameraModel>> cameraSensorsInfo;

		#endregion

		#region properties

		/// <summary>
		/// Retrieves an instance of the camera sensor information manager.
		/// </summary>
		public static CameraSensorInfoManager Instance
		{
			get { return InstanceField.Value; }
		}

		/// <summary>
		/// Retrieves all camera maker names.
		/// </summary>
		public IEnumerable<string> PredefinedCameraMakers
		{
			// Falls back to an empty sequence when the catalogue was never filled.
			get { return cameraSensorsInfo?.Keys ?? Enumerable.Empty<string>(); }
		} 

		#endregion

		#region methods

		/// <summary>
		/// Calculates the pixel size based on camera sensor information and a given image size. Returns <see cref="double.NaN"/> if 
		/// no camera sensor is found by given camera maker name and camera model name.
		/// </summary>
		public double CalculatePixelSize(int width, int height, string cameraMakerName, string cameraModelName)
		{
			Dictionary<string, CameraModel> cameraModels;
			// A null maker name makes TryGetValue throw ArgumentNullException instead of returning
			// NaN.
			if (!cameraSensorsInfo.TryGetValue(cameraMakerName, out cameraModels))
			{
				return double.NaN;
			}

			CameraModel cameraModel;
			if (!cameraModels.TryGetValue(cameraModelName, out cameraModel))
			{
				return double.NaN;
			}

			// Pixel size is the sensor diagonal divided by the image diagonal in pixels, then by
			// 1000. Example: a 36 x 24 mm sensor has a diagonal of about 43.27 mm; a 6000 x 4000
			// image has about 7211 px; 43.27 / 7211 / 1000 is about 6.0e-6.
			return System.Math.Sqrt(cameraModel.SensorWidthMM * cameraModel.SensorWidthMM + cameraModel.SensorHeightMM * cameraModel.SensorHeightMM) / System.Math.Sqrt(width * width + height * height) / 1000d;
		}

		/// <summary>
		/// Calculates the pixel based on the specified fiducial mark image. Returns <see cref="double.NaN"/> if cannot calculate the pixel size.
		/// </summary>
		/// <param name="image">The specified fiducial mark image.</param>
		public double CalculatePixelSize(IImage image)
		{
			if (image == null)
			{
				throw new ArgumentNullException(nameof(image));
			}

			if (image.MediaTags == null)
			{
				return double.NaN;
			}

			object cameraMakerObject;
			if (!image.MediaTags.TryGetValue(Alrinor.Sprout.Dom.Imaging.ImageMetadata.MediaTags.Make, out cameraMakerObject))
			{
				return double.NaN;
			}

			string cameraMaker = cameraMakerObject as string;
			if (cameraMaker == null)
			{
				return double.NaN;
			}

			// Trimmed because metadata strings often carry padding that would defeat the exact
			// lookup.
			cameraMaker = cameraMaker.Trim();

			Dictionary<string, CameraModel> cameraModels;
			if (!cameraSensorsInfo.TryGetValue(cameraMaker, out cameraModels))
			{
				foreach (string knownCameraMakerName in cameraSensorsInfo.Keys)
				{
					// Loose match in either direction, ignoring case: a tag may be a substring of
					// a known maker or contain it. The first hit in dictionary order wins, so
					// several overlapping names give no fixed choice.
					if (knownCameraMakerName.Contains(cameraMaker, StringComparison.InvariantCultureIgnoreCase)
						|| cameraMaker.Contains(knownCameraMakerName, StringComparison.InvariantCultureIgnoreCase))
					{
						cameraModels = cameraSensorsInfo[knownCameraMakerName];
						break;
					}
				}
			}

			// Null here means neither the exact lookup nor the loose match found a maker.
			if (cameraModels == null)
			{
				return double.NaN;
			}

			object cameraModelObject;
			if (!image.MediaTags.TryGetValue(Alrinor.Sprout.Dom.Imaging.ImageMetadata.MediaTags.Model, out cameraModelObject))
			{
				return double.NaN;
			}

			string cameraModel = cameraModelObject as string;
			if (cameraModel == null)
			{
				return double.NaN;
			}

			cameraModel = cameraModel.Trim();

			CameraModel knownModel;
			if (!cameraModels.TryGetValue(cameraModel, out knownModel))
			{
				foreach (string knownCameraModelName in cameraModels.Keys)
				{
					// Same two-way, case-insensitive match as for makers, limited to the models of
					// the maker that was chosen.
					if (knownCameraModelName.Contains(cameraModel, StringComparison.InvariantCultureIgnoreCase)
						|| cameraModel.Contains(knownCameraModelName, StringComparison.InvariantCultureIgnoreCase))
					{
						knownModel = cameraModels[knownCameraModelName];
						break;
					}
				}
			}

			if (knownModel != null)
			{
				// Same diagonal ratio as the overload that takes sizes, including the int overflow
				// for very large images.
				return System.Math.Sqrt(knownModel.SensorWidthMM * knownModel.SensorWidthMM + knownModel.SensorHeightMM * knownModel.SensorHeightMM) / System.Math.Sqrt(image.Width * image.Width + image.Height * image.Height) / 1000d;
			}

			return double.NaN;
		}

		/// <summary>
		/// Get the supported camera models by given camera maker name.
		/// </summary>
		public IEnumerable<string> GetCameraModels(string cameraMakerName)
		{
			Dictionary<string, CameraModel> cameraModels;
			if (!cameraSensorsInfo.TryGetValue(cameraMakerName, out cameraModels))
			{
				return Enumerable.Empty<string>();
			}

			// Returns the live key collection; callers see later changes and must not cast it to
			// modify it.
			return cameraModels.Keys;
		}

		/// <inheritdoc/>
		public override string GetDisplayName(string neutralName, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		private static CameraSensors ReadAndValidate(object inputFileName)
		{
			CameraSensors cameraSensorsFile;
			var firstValidationException = default(Exception);

			var xmlSchemaSet = new XmlSchemaSet();
			using (var xsdStream = typeof(CameraSensorInfoManager).Assembly.GetManifestResourceStream("Alrinor.Sprout.Dom.Persistence.Schema.CameraSensor.xsd"))
			{
				if (xsdStream == null)
				{
					throw new InvalidOperationException("The application doesn't work properly. The embedded schema resource for camera sensors cannot be retrieved. Please" +
					                                    "consider to reinstall it to fix this problem.");
				}

				// Schema warnings and errors are ignored while the embedded XSD is loaded; only
				// instance validation is reported.
				xmlSchemaSet.Add(XmlSchema.Read(xsdStream, (s, a) => { }));
			}

			firstValidationException = null;

			var xmlReaderSettings = new System.Xml.XmlReaderSettings
			{
				Schemas = xmlSchemaSet, 
				ValidationType = System.Xml.ValidationType.Schema, 
				ValidationFlags = System.Xml.Schema.XmlSchemaValidationFlags.ReportValidationWarnings | System.Xml.Schema.XmlSchemaValidationFlags.ProcessIdentityConstraints,
			};

			// Only the first validation error is kept, so that deserialization can run to the end
			// before it is raised.
			xmlReaderSettings.ValidationEventHandler += (s, a) =>
			{
				if (a.Severity != System.Xml.Schema.XmlSeverityType.Error)
				{
					return;
				}

				if (firstValidationException == null)
				{
					firstValidationException = a.Exception;
				}
			};

			// The argument is typed object and cast here; a value that is not a string throws
			// InvalidCastException.
			using (var inputStream = File.OpenRead((string)inputFileName))
			{
				using (var xmlReader = System.Xml.XmlReader.Create(inputStream, xmlReaderSettings))
				{
					var serailizer = new XmlSerializer(typeof(CameraSensors));
					cameraSensorsFile = (CameraSensors)serailizer.Deserialize(xmlReader);
				}
			}

			// Thrown after the streams are closed, so an invalid file still fails even when
			// XmlSerializer accepted it.
			if (firstValidationException != null)
			{
				throw firstValidationException;
			}

			return cameraSensorsFile;
		}

		#endregion
	}
}

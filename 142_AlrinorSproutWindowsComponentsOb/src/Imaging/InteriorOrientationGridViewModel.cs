/*
 * Shows an image's interior orientation and camera calibration as read-only grid values, together
 * with text for the camera, sensor, distortion model and the image group of a multi-view
 * processing result. SetImage stores the image, then SetInteriorOrientation calls Reset to set all
 * numeric values to NaN and copies whatever the orientation and calibration supply, so values a
 * model does not provide stay NaN. Text values are wrapped in FastLazy, so translations, labels
 * and the ExtendedImage wrapper are built only when first read, using the document context's
 * current perspective. UpdateMvsProcessingResult swaps in a new processing result and calls
 * Refresh, and GetSelectionExtension packages the kernel result, processing result and image group
 * into one selection extension object.
 */
using Alrinor.Sprout.Dom.Features;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Imaging;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
	internal sealed partial class InteriorOrientationGridViewModel : DomainItemViewModel, ISelectionExtensionProvider
	{
		/// <summary>
		/// Holds NaN until SetInteriorOrientation finds an interior orientation; the private setter
		/// only assigns the field and raises nothing itself, so the grid sees new values through
		/// Refresh.
		/// </summary>
		public double CameraConstantXInMillimeter
		{
			get
			{
				return this.cameraConstantXInMillimeter;
			}
			private set
			{
				this.cameraConstantXInMillimeter = value;
			}
		}

		/// <summary>
		/// Equals the X constant when there is no calibration or its YPixelScale is NaN; otherwise
		/// it is the X constant scaled by YPixelScale.
		/// </summary>
		public double CameraConstantYInMillimeter
		{
			get
			{
				return this.cameraConstantYInMillimeter;
			}
			private set
			{
				this.cameraConstantYInMillimeter = value;
			}
		}

		/// <summary>
		/// Built on first read from the calibration's distortion model translation; Reset puts
		/// FastLazy.Empty back, so an image without calibration keeps that value.
		/// </summary>
		public string CameraDistortionModel
		{
			get
			{
				return this.cameraDistortionModel.Value;
			}
		}

		public string CameraModel
		{
			get
			{
				FastLazy<ExtendedImage> fastLazy = this.extendedImage;
				// Gives an empty string when no image is set (extendedImage is null) or the
				// wrapped image has no Model; reading it creates the ExtendedImage.
				return ((fastLazy != null) ? fastLazy.Value.Model : null) ?? string.Empty;
			}
		}

		public override IObjectReference ERef
		{
			get
			{
				// Null when no object reference lazy exists; otherwise the reference is resolved
				// on first access.
				FastLazy<IObjectReference> fastLazy = this.objectReference;
                if (fastLazy != null)
                {
                    return fastLazy.Value;
                }
                else
                {
                    return null;
                }
            }
		}

		public IImage Image
		{
			get
			{
				return this.image;
			}
			private set
			{
                this.image = value;
            }
		}

		public string MvsProcessingResultImageGroupName
		{
			get
			{
				FastLazy<string> fastLazy = this.mvsProcessingResultImageGroupName;
				// Resources.Grid_Dash is the fallback both when the lazy field is null and when it
				// yields null.
				return ((fastLazy != null) ? fastLazy.Value : null) ?? Resources.Grid_Dash;
            }
		}

		/// <summary>
		/// Filled only for the Brown distortion model, from the calibration's Skew; every other
		/// model leaves it NaN.
		/// </summary>
		public double ParameterS
		{
			get
			{
				return this.parameterS;
			}
			private set
			{
				this.parameterS = value;
			}
		}

		/// <summary>
		/// Filled only for the Fisheye model, from Shear; T1 below takes Skew in that same case.
		/// </summary>
		public double ParameterS1
		{
			get
			{
				return this.parameterS1;
			}
			private set
			{
				this.parameterS1 = value;
			}
		}

		public double ParameterT1
		{
			get
			{
				return this.parameterT1;
			}
			private set
			{
				this.parameterT1 = value;
			}
		}

		public double PrincipalPointX
		{
			get
			{
				return this.principalPointX;
			}
			private set
			{
				this.principalPointX = value;
			}
		}

		public double PrincipalPointY
		{
			get
			{
				return this.principalPointY;
			}
			private set
			{
                this.principalPointY = value;
            }
		}

		public double RadialDistortionDenominatorKD1
		{
			get
			{
				return this.radialDistortionDenominatorKD1;
			}
			private set
			{
				this.radialDistortionDenominatorKD1 = value;
            }
		}

		public double RadialDistortionDenominatorKD2
		{
			get
			{
				return this.radialDistortionDenominatorKD2;
			}
			private set
			{
                this.radialDistortionDenominatorKD2 = value;
            }
		}

		public double RadialDistortionDenominatorKD3
		{
			get
			{
				return this.radialDistortionDenominatorKD3;
			}
			private set
			{
                this.radialDistortionDenominatorKD3 = value;
            }
		}

		public double RadialDistortionK1
		{
			get
			{
				return this.radialDistortionK1;
			}
			private set
			{
                this.radialDistortionK1 = value;
            }
		}

		public double RadialDistortionK2
		{
			get
			{
				return this.radialDistortionK2;
			}
			private set
			{
				this.radialDistortionK2 = value;
			}
		}

		public double RadialDistortionK3
		{
			get
			{
				return this.radialDistortionK3;
			}
			private set
			{
                this.radialDistortionK3 = value;
            }
		}

		public double RadialDistortionK4
		{
			get
			{
				return this.radialDistortionK4;
			}
			private set
			{
                this.radialDistortionK4 = value;
            }
		}

		public double RadialDistortionK5
		{
			get
			{
				return this.radialDistortionK5;
			}
			private set
			{
                this.radialDistortionK5 = value;
            }
		}

		public double RadialDistortionK6
		{
			get
			{
				return this.radialDistortionK6;
			}
			private set
			{
                this.radialDistortionK6 = value;
            }
		}

		public override IEntity Root
		{
			get
			{
				// Image is cast directly, so any image set here must also implement IEntity; a
				// null Image gives a null root.
				return (Alrinor.Sprout.Model.IEntity)this.Image;
			}
		}

		public string Sensor
		{
			get
			{
				FastLazy<ExtendedImage> fastLazy = this.extendedImage;
				// Same fallback as CameraModel: empty string with no image or no sensor value.
				return ((fastLazy != null) ? fastLazy.Value.Sensor : null) ?? string.Empty;
			}
		}

		public double TangentialDistortionP1
		{
			get
			{
				return this.tangentialDistortionP1;
			}
			private set
			{
                this.tangentialDistortionP1 = value;
            }
		}

		public double TangentialDistortionP2
		{
			get
			{
				return this.tangentialDistortionP2;
			}
			private set
			{
                this.tangentialDistortionP2 = value;
            }
		}

		public double TangentialDistortionP3
		{
			get
			{
				return this.tangentialDistortionP3;
			}
			private set
			{
                this.tangentialDistortionP3 = value;
            }
		}

		public double TangentialDistortionP4
		{
			get
			{
				return this.tangentialDistortionP4;
			}
			private set
			{
                this.tangentialDistortionP4 = value;
            }
		}

		public double TangentialDistortionP5
		{
			get
			{
				return this.tangentialDistortionP5;
			}
			private set
			{
                this.tangentialDistortionP5 = value;
            }
		}

		public double TangentialDistortionP6
		{
			get
			{
				return this.tangentialDistortionP6;
			}
			private set
			{
                this.tangentialDistortionP6 = value;
            }
		}

		public object GetSelectionExtension()
		{
			// The image group comes from the processing result when that result exists and has a
			// group; otherwise it comes from the group the image was oriented by. Reaching that
			// second case forces the ExtendedImage lazy to be built.
			return new MvsProcessingResultSelectionExtension
			{
				MvsKernelResult = this.mvsKernelResult,
				ExtendedMvsProcessingResult = this.extendedMvsProcessingResult,
				ImageGroup = ((this.extendedMvsProcessingResult != null) ? this.extendedMvsProcessingResult.ImageGroup : null) ?? ((this.extendedImage != null) ? this.extendedImage.Value?.OrientedByImageGroup : null)
			};
        }

		public void UpdateMvsProcessingResult(IMvsProcessingResult modifiedMvsProcessingResult)
		{
			// Wraps the new result with the perspective current at this call, replacing any result
			// kept before.
			this.extendedMvsProcessingResult = new ExtendedMvsProcessingResult(modifiedMvsProcessingResult, base.Context.DocumentContext.Perspective);
			// The lambda reads the field when Value is first requested, not at this call, and
			// falls back to Grid_Dash when there is no result, no image group or no representation
			// label.
			this.mvsProcessingResultImageGroupName = new FastLazy<string>(delegate ()
			{
				ExtendedMvsProcessingResult extendedMvsProcessingResult = this.extendedMvsProcessingResult;
				string result;
				if (extendedMvsProcessingResult == null)
				{
					result = null;
				}
				else
				{
					IImageGroup imageGroup = extendedMvsProcessingResult.ImageGroup;
					if (imageGroup == null)
					{
						result = null;
					}
					else
					{
						EntityRepresentation entityRepresentation = imageGroup.Representation(base.Context.DocumentContext.Perspective);
						result = ((entityRepresentation != null) ? entityRepresentation.Label : null);
					}
				}
				return result ?? Resources.Grid_Dash;
			});
			// Refresh comes last so the grid rereads the properties only after both fields have
			// been replaced.
			this.Refresh();
		}

		/// <summary>
		/// Puts every numeric value back to NaN and restores both text lazies to their defaults, so
		/// nothing from an earlier image survives when SetInteriorOrientation fills in a new one.
		/// </summary>
		private void Reset()
		{
            this.cameraConstantXInMillimeter = double.NaN;
            this.cameraConstantYInMillimeter = double.NaN;
            this.parameterS = double.NaN;
            this.parameterS1 = double.NaN;
            this.parameterT1 = double.NaN;
            this.principalPointX = double.NaN;
            this.principalPointY = double.NaN;
            this.radialDistortionDenominatorKD1 = double.NaN;
            this.radialDistortionDenominatorKD2 = double.NaN;
            this.radialDistortionDenominatorKD3 = double.NaN;
            this.radialDistortionK1 = double.NaN;
            this.radialDistortionK2 = double.NaN;
            this.radialDistortionK3 = double.NaN;
            this.radialDistortionK4 = double.NaN;
            this.radialDistortionK5 = double.NaN;
            this.radialDistortionK6 = double.NaN;
            this.tangentialDistortionP1 = double.NaN;
            this.tangentialDistortionP2 = double.NaN;
            this.tangentialDistortionP3 = double.NaN;
            this.tangentialDistortionP4 = double.NaN;
            this.tangentialDistortionP5 = double.NaN;
            this.tangentialDistortionP6 = double.NaN;
            this.cameraDistortionModel = FastLazy.Empty;
            this.mvsProcessingResultImageGroupName = FastLazy.Dash;
		}

		private void SetImage(IImage newImage)
		{
			this.Image = newImage;
			// This runs before the null check below, so a null image still clears all values
			// through Reset.
			this.SetInteriorOrientation(((this.Image != null) ? this.Image.InteriorOrientation : null));
			if (this.Image == null)
			{
				// With no image, CameraModel and Sensor fall back to empty strings and the group
				// name keeps the default Reset set.
				this.extendedImage = null;
				return;
			}
			// The wrapper reads this.Image when first evaluated; SetImage replaces the lazy each
			// time, so an older wrapper is not reused.
			this.extendedImage = new FastLazy<ExtendedImage>(() => new ExtendedImage(this.Image, base.Context.DocumentContext.Perspective));
			IMvsProcessingImageResult mvsProcessingResult = this.Image.MvsProcessingResult;
			string result = ((mvsProcessingResult != null) ? mvsProcessingResult.Result : null);
            // With no processing result string, the group name keeps the default that Reset just
            // set.
            if (string.IsNullOrEmpty(result))
			    return;
			// Only images that carry a processing result show the group they were oriented by.
			this.mvsProcessingResultImageGroupName = new FastLazy<string>(() => this.extendedImage.Value.OrientedByImageGroupName);
		}

		private void SetInteriorOrientation(IInteriorOrientation interiorOrientation)
		{
			// Reset must run first: the early returns below rely on untouched values already being
			// NaN.
			this.Reset();
			if (interiorOrientation == null)
				return;
			this.PrincipalPointX = interiorOrientation.PrincipalPoint.X;
			this.PrincipalPointY = interiorOrientation.PrincipalPoint.Y;
			ICameraCalibration cameraCalibration = (ICameraCalibration)interiorOrientation.CameraCalibration;
			// The factor 1000 turns FocalLength into the millimetre figure the property names; for
			// example, 0.035 becomes 35.0.
			this.CameraConstantXInMillimeter = interiorOrientation.FocalLength * 1000.0;
			// Example: an X constant of 35.0 with a YPixelScale of 1.01 gives 35.35 for Y; a null
			// calibration or a NaN scale gives 35.0.
			this.CameraConstantYInMillimeter = ((cameraCalibration == null || double.IsNaN(cameraCalibration.YPixelScale)) ? this.CameraConstantXInMillimeter : (this.CameraConstantXInMillimeter * cameraCalibration.YPixelScale));

			// Without calibration only the principal point and the camera constants are filled;
			// all distortion values stay NaN.
			if (cameraCalibration == null)
				return;
			this.cameraDistortionModel = new FastLazy<string>(() => EnumTranslationProvider.GetTranslation(cameraCalibration.DistortionModel));
			// K1 and K2 are forced to NaN for the None model, while K3 to K6, the KD terms and P1
			// to P6 are taken from the calibration for any model.
			this.RadialDistortionK1 = ((cameraCalibration.DistortionModel == Alrinor.Sprout.Dom.Imaging.CameraDistortionModel.None) ? double.NaN : cameraCalibration.RadialDistortionK1());
			this.RadialDistortionK2 = ((cameraCalibration.DistortionModel == Alrinor.Sprout.Dom.Imaging.CameraDistortionModel.None) ? double.NaN : cameraCalibration.RadialDistortionK2());
			this.RadialDistortionK3 = cameraCalibration.RadialDistortionK3();
			this.RadialDistortionK4 = cameraCalibration.RadialDistortionK4();
			this.RadialDistortionK5 = cameraCalibration.RadialDistortionK5();
			this.RadialDistortionK6 = cameraCalibration.RadialDistortionK6();
			this.RadialDistortionDenominatorKD1 = cameraCalibration.RadialDistortionDenominatorKD1();
			this.RadialDistortionDenominatorKD2 = cameraCalibration.RadialDistortionDenominatorKD2();
			this.RadialDistortionDenominatorKD3 = cameraCalibration.RadialDistortionDenominatorKD3();
			this.TangentialDistortionP1 = cameraCalibration.TangentialDistortionP1();
			this.TangentialDistortionP2 = cameraCalibration.TangentialDistortionP2();
			this.TangentialDistortionP3 = cameraCalibration.TangentialDistortionP3();
			this.TangentialDistortionP4 = cameraCalibration.TangentialDistortionP4();
			this.TangentialDistortionP5 = cameraCalibration.TangentialDistortionP5();
			this.TangentialDistortionP6 = cameraCalibration.TangentialDistortionP6();
			// Brown takes only S, Fisheye takes S1 and T1, and any other model leaves all three
			// NaN from Reset.
			CameraDistortionModel distortionModel = cameraCalibration.DistortionModel;
			if (distortionModel == Alrinor.Sprout.Dom.Imaging.CameraDistortionModel.Brown)
			{
				this.ParameterS = cameraCalibration.Skew;
			}
			else if (distortionModel == Alrinor.Sprout.Dom.Imaging.CameraDistortionModel.Fisheye)
			{
				this.ParameterS1 = cameraCalibration.Shear;
				this.ParameterT1 = cameraCalibration.Skew;
			}
		}

		/// <summary>
		/// Read-only for the instance's lifetime; the only use here is being copied into the
		/// selection extension.
		/// </summary>
		private readonly IMvsKernelResult mvsKernelResult;
		private readonly FastLazy<IObjectReference> objectReference;
		private double cameraConstantXInMillimeter;
		private double cameraConstantYInMillimeter;
		private IImage image;
		private double parameterS;
		private double parameterS1;
		private double parameterT1;
		private double principalPointX;
		private double principalPointY;
		private double radialDistortionDenominatorKD1;
		private double radialDistortionDenominatorKD2;
		private double radialDistortionDenominatorKD3;
		private double radialDistortionK1;
		private double radialDistortionK2;
		private double radialDistortionK3;
		private double radialDistortionK4;
		private double radialDistortionK5;
		private double radialDistortionK6;
		private double tangentialDistortionP1;
		private double tangentialDistortionP2;
		private double tangentialDistortionP3;
		private double tangentialDistortionP4;
		private double tangentialDistortionP5;
		private double tangentialDistortionP6;
		private FastLazy<string> cameraDistortionModel;
		/// <summary>
		/// Null while no image is set; the getters and GetSelectionExtension check for null before
		/// reading Value.
		/// </summary>
		private FastLazy<ExtendedImage> extendedImage;
		/// <summary>
		/// Null until UpdateMvsProcessingResult runs; GetSelectionExtension then takes the image
		/// group from the image instead.
		/// </summary>
		private ExtendedMvsProcessingResult extendedMvsProcessingResult;
		private FastLazy<string> mvsProcessingResultImageGroupName;
    }
}

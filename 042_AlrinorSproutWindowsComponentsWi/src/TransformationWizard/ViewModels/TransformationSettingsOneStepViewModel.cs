/*
 * Presents the settings step of a one-step transformation in the wizard, reading and writing
 * through the parameter view models held by the wizard context rather than keeping copies. The
 * constructor requires the context's one-step model, its Helmert 2D position part and its
 * approximate 1D height part, and throws if any of them is missing. Rotation, scale and shift are
 * proxied to the position part, and the height kind is mirrored into both models. A handler on the
 * object's own PropertyChanged re-raises the notifications of dependent fields. Validation rules
 * and the filtered geoid list are built lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels;
using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;

public class TransformationSettingsOneStepViewModel : TransformationSettingsViewModel
{
	private readonly Approx1DViewModel heightTransformationViewModel;

	private readonly OnestepViewModel oneStepViewModel;

	private readonly Helmert2DViewModel positionTransformationViewModel;

	/// <summary>
	/// Stays null until GeoidModels is first read, then holds the Lazy created by
	/// FilterGeoidModels; nothing shown resets it, so the filter runs once per instance.
	/// </summary>
	private Lazy<BindableCollection<IGeoidModel>> geoidModels;

	public override BindableCollection<IGeoidModel> GeoidModels
	{
		get
		{
			if (geoidModels == null)
			{
				FilterGeoidModels();
				// Reading Value here forces the filter to run. A selection that is neither the
				// empty sentinel nor in the filtered list is reset to the sentinel, so the bound
				// selection always matches an available item.
				if (!object.Equals(TransformationWizardContext.EmptyGeoidModel, SelectedGeoidModel) && !geoidModels!.Value.Contains(SelectedGeoidModel))
				{
					SelectedGeoidModel = TransformationWizardContext.EmptyGeoidModel;
				}
			}
			return geoidModels?.Value;
		}
	}

	public double Rotation
	{
		get
		{
			// While the base reports the rotation as computable, the getter returns NaN instead of
			// the stored value; the stored value is only shown for manual entry.
			if (!CanComputeRotation)
			{
				return positionTransformationViewModel.Rotation;
			}
			return double.NaN;
		}
		set
		{
			// object.Equals boxes both doubles and uses Double.Equals, which treats NaN as equal
			// to NaN, so assigning NaN to a field that is already NaN raises no notification.
			if (!object.Equals(positionTransformationViewModel.Rotation, value))
			{
				positionTransformationViewModel.Rotation = value;
				((PropertyChangedBase)this).NotifyOfPropertyChange("Rotation");
				NotifyOfErrorChange("Rotation");
			}
		}
	}

	public double Scale
	{
		get
		{
			if (!CanComputeScale)
			{
				return positionTransformationViewModel.Scale;
			}
			return double.NaN;
		}
		set
		{
			if (!object.Equals(positionTransformationViewModel.Scale, value))
			{
				positionTransformationViewModel.Scale = value;
				((PropertyChangedBase)this).NotifyOfPropertyChange("Scale");
				NotifyOfErrorChange("Scale");
			}
		}
	}

	public HeightKind SelectedHeightKind
	{
		get
		{
			return oneStepViewModel.HeightKind;
		}
		set
		{
			if (!object.Equals(oneStepViewModel.HeightKind, value))
			{
				oneStepViewModel.HeightKind = value;
				// The height kind is written to both the one-step model and the height
				// transformation model, so the two stay in step.
				heightTransformationViewModel.HeightKind = value;
				// The notification is raised under the name "SelectedHeightMode".
				// OnPropertyChanged listens for that name to refresh Scale.
				OnSelectedHeightModeChanged();
				((PropertyChangedBase)this).NotifyOfPropertyChange("SelectedHeightMode");
			}
		}
	}

	public TransformationModelKind SelectedTransformationModelKind
	{
		get
		{
			return positionTransformationViewModel.ModelKind;
		}
		set
		{
			if (!object.Equals(positionTransformationViewModel.ModelKind, value))
			{
				positionTransformationViewModel.ModelKind = value;
				((PropertyChangedBase)this).NotifyOfPropertyChange("SelectedTransformationModelKind");
			}
		}
	}

	public double ShiftX
	{
		get
		{
			if (!CanComputeShift)
			{
				return positionTransformationViewModel.Shift.X;
			}
			return double.NaN;
		}
		set
		{
			Vector2D shift = default(Vector2D);
			if (!object.Equals(positionTransformationViewModel.Shift.X, value))
			{
				// Shift is replaced as a whole value, so a new vector is built from the new X and
				// the existing Y.
				shift = positionTransformationViewModel.Shift;
				positionTransformationViewModel.Shift = new Vector2D(value, shift.Y);
				((PropertyChangedBase)this).NotifyOfPropertyChange("ShiftX");
				NotifyOfErrorChange("ShiftX");
			}
		}
	}

	public double ShiftY
	{
		get
		{
			if (!CanComputeShift)
			{
				return positionTransformationViewModel.Shift.Y;
			}
			return double.NaN;
		}
		set
		{
			if (!object.Equals(positionTransformationViewModel.Shift.Y, value))
			{
				Vector2D shift = positionTransformationViewModel.Shift;
				positionTransformationViewModel.Shift = new Vector2D(shift.X, value);
				((PropertyChangedBase)this).NotifyOfPropertyChange("ShiftY");
				NotifyOfErrorChange("ShiftY");
			}
		}
	}

	public TransformationSettingsOneStepViewModel(TransformationWizardContext transformationWizardContext, ValidationContext validationContext)
		: base(transformationWizardContext, TransformationMethod.OneStep, validationContext)
	{
		if (transformationWizardContext == null)
		{
			throw new ArgumentNullException("transformationWizardContext");
		}
		// Each cast is checked in turn: the one-step model, then its position part, then its
		// height part. Any mismatch throws an ArgumentException before the handler is attached.
		oneStepViewModel = transformationWizardContext.TransformationParamViewModel as OnestepViewModel;
		if (oneStepViewModel == null)
		{
			throw new ArgumentException("The transformation parameter view model is not the one step transformation model.");
		}
		positionTransformationViewModel = oneStepViewModel.PositionTransformation as Helmert2DViewModel;
		if (positionTransformationViewModel == null)
		{
			throw new ArgumentException("The position transformation is not a helmert transformation.");
		}
		heightTransformationViewModel = oneStepViewModel.HeightTransformation as Approx1DViewModel;
		if (heightTransformationViewModel == null)
		{
			throw new ArgumentException("The height transformation is not a approx one dim transformation.");
		}
		// Subscribing to its own event lets changes raised by this class or by the base trigger
		// the dependent notifications in OnPropertyChanged.
		base.PropertyChanged += OnPropertyChanged;
		// The rules are built lazily. Each rule pairs a property getter with a message function
		// that returns an empty string when the value is valid.
		ValidationRules = new Lazy<IList<ValidationRuleContainer>>(() => new List<ValidationRuleContainer>
		{
			ValidationRuleContainer.Simple<double>(this, () => Rotation, () => GetRotationValidationErrorMessage(Rotation)),
			ValidationRuleContainer.Simple<double>(this, () => ShiftX, () => GetShiftXValidationErrorMessage(ShiftX)),
			ValidationRuleContainer.Simple<double>(this, () => ShiftY, () => GetShiftYValidationErrorMessage(ShiftY)),
			ValidationRuleContainer.Simple<double>(this, () => Scale, () => GetScaleValidationErrorMessage(Scale))
		});
	}

	private void FilterGeoidModels()
	{
		// The result starts with the empty sentinel. From the base list it adds every local-system
		// geoid model, and a geocentric model only when the manager finds field-file info for it
		// with ApplyOnLocalSide set. The appender is disposed before the collection is returned.
		geoidModels = new Lazy<BindableCollection<IGeoidModel>>(delegate
		{
			BindableCollection<IGeoidModel> bindableCollection = new BindableCollection<IGeoidModel> { TransformationWizardContext.EmptyGeoidModel };
			using BindableCollectionAppender<IGeoidModel> bindableCollectionAppender = new BindableCollectionAppender<IGeoidModel>(bindableCollection);
			foreach (IGeoidModel item in from geoidModel in base.GeoidModels
				where
					geoidModel.CoordinateSystem == CoordinateSystemKind.Local || geoidModel.CoordinateSystem == CoordinateSystemKind.Geocentric && GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(geoidModel, out var geoidFieldFileInfo) && geoidFieldFileInfo.ApplyOnLocalSide
				select geoidModel)
			{
				bindableCollectionAppender.Add(item);
			}
			return bindableCollection;
		});
	}

	/// <summary>
	/// Maps each trigger to the fields it affects: height mode refreshes Scale, the model kind
	/// refreshes Rotation, and the position scheme refreshes both shift components.
	/// </summary>
	private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		if (string.Equals(e.PropertyName, "SelectedHeightMode"))
		{
			((PropertyChangedBase)this).NotifyOfPropertyChange("Scale");
		}
		else if (string.Equals(e.PropertyName, "SelectedTransformationModelKind"))
		{
			((PropertyChangedBase)this).NotifyOfPropertyChange("Rotation");
		}
		else if (string.Equals(e.PropertyName, "PositionScheme"))
		{
			((PropertyChangedBase)this).NotifyOfPropertyChange("ShiftX");
			((PropertyChangedBase)this).NotifyOfPropertyChange("ShiftY");
		}
	}

	private string GetRotationValidationErrorMessage(double value)
	{
		// The field is only required when one-point localization is off and the rotation is not
		// computed. For example, with both false and the field cleared to NaN, the message is
		// returned. The passed value is not consulted; the property is re-read instead.
		if (!base.TransformationWizardContext.UseOnePointLocalizationMethod && !CanComputeRotation && double.IsNaN(Rotation))
		{
			return Resources.ToolTip_Field_Must_Not_Be_Empty;
		}
		return string.Empty;
	}

	private string GetShiftXValidationErrorMessage(double value)
	{
		// With one-point localization on, the shift is never flagged, whatever its value.
		if (base.TransformationWizardContext.UseOnePointLocalizationMethod)
		{
			return string.Empty;
		}
		if (!CanComputeShift && double.IsNaN(ShiftX))
		{
			return Resources.ToolTip_Field_Must_Not_Be_Empty;
		}
		return string.Empty;
	}

	private string GetShiftYValidationErrorMessage(double value)
	{
		if (base.TransformationWizardContext.UseOnePointLocalizationMethod)
		{
			return string.Empty;
		}
		if (!CanComputeShift && double.IsNaN(ShiftY))
		{
			return Resources.ToolTip_Field_Must_Not_Be_Empty;
		}
		return string.Empty;
	}

	private string GetScaleValidationErrorMessage(double value)
	{
		// The same condition as for rotation applies: the message is returned only when one-point
		// localization is off, the scale is not computed, and the scale is NaN.
		if (!base.TransformationWizardContext.UseOnePointLocalizationMethod && !CanComputeScale && double.IsNaN(Scale))
		{
			return Resources.ToolTip_Field_Must_Not_Be_Empty;
		}
		return string.Empty;
	}
}

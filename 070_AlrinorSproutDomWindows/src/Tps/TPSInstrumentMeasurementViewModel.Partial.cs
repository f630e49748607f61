using System.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Windows.Tps
{
  [MetadataType(typeof(TPSInstrumentMeasurementMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class TPSInstrumentMeasurementViewModel : TPSMeasurementViewModel, ITPSInstrumentMeasurement, ITPSMeasurement, IMeasurement, IMetadataProvider, System.IEquatable<IMeasurement>, System.IEquatable<ITPSMeasurement>, System.IEquatable<ITPSInstrumentMeasurement>
  {
    #region Fields

    private System.Lazy<EnumViewModel> faceKindViewModel;
    private FaceKind faceKind;
    private ITPSCalibration calibration;
    private IInclination inclination;
    private double absDistanceAccuracy;
    private double relDistanceAccuracy;
    private System.Lazy<EnumViewModel> eDMKindViewModel;
    private EDMKind eDMKind;
    private System.Lazy<EnumViewModel> eDMModeViewModel;
    private EDMMode eDMMode;
    private System.Lazy<EnumViewModel> aTRModeViewModel;
    private ATRMode aTRMode;

    #endregion

    #region TO protocol

    public string AtrModeDisplayName
    {
      get { return EnumTranslationProvider.GetTranslation(ATRMode); }
    }

    public string EdmModeDisplayName
    {
      get { return EDMMode == EDMMode.NoEDM ? Properties.Resources.Dash : EnumTranslationProvider.GetTranslation(EDMMode); }
    }

    public TPSInstrumentMeasurementViewModel(Sprout.Dom.Tps.TPSInstrumentMeasurement boxedObject)
      : this()
    {
      if (boxedObject == null)
      {
        throw new System.ArgumentNullException("boxedObject");
      }

      BoxedObject = boxedObject;
    }

    #endregion

    #region Constructor

    protected TPSInstrumentMeasurementViewModel()
    {
      absDistanceAccuracy               = double.NaN;
      relDistanceAccuracy               = double.NaN;
      faceKindViewModel = new System.Lazy<EnumViewModel>(CreateFaceKindViewModel);
      eDMKindViewModel  = new System.Lazy<EnumViewModel>(CreateEDMKindViewModel);
      eDMModeViewModel  = new System.Lazy<EnumViewModel>(CreateEDMModeViewModel);
      aTRModeViewModel  = new System.Lazy<EnumViewModel>(CreateATRModeViewModel);
    }

    #endregion

    #region FaceKind

    public EnumViewModel FaceKindViewModel
    {
      get { return faceKindViewModel.Value; }
    }

    public FaceKind FaceKind
    {
      get { return faceKind; }
      set
      {
        faceKind = value;
        RaisePropertyChangedEvent("FaceKind");

        if (faceKindViewModel.IsValueCreated)
        {
          // The view model is only created if there is a need for sync at the view side.
          faceKindViewModel.Value.Value = faceKind;
        }
      }
    }

    private void UpdateFaceKind(object sender, PropertyChangedEventArgs e)
    {
      faceKind = (FaceKind)faceKindViewModel.Value.Value;
      RaisePropertyChangedEvent("FaceKind");
    }

    private EnumViewModel CreateFaceKindViewModel()
    {
      var faceKindViewModel = new EnumViewModel(typeof(FaceKind), faceKind);
      faceKindViewModel.PropertyChanged += UpdateFaceKind;

      return faceKindViewModel;
    }

    #endregion FaceKind

    #region Calibration

    public ITPSCalibration Calibration
    {
      get { return calibration; }
      set
      {
        if (value == calibration)
        {
          return;
        }

        calibration = value;
        RaisePropertyChangedEvent("Calibration");
      }
    }

    #endregion Calibration

    #region Inclination

    public IInclination Inclination
    {
      get { return inclination; }
      set
      {
        if (value == inclination)
        {
          return;
        }

        inclination = value;
        RaisePropertyChangedEvent("Inclination");
      }
    }

    #endregion Inclination

    #region AbsDistanceAccuracy

    public double AbsDistanceAccuracy
    {
      get { return absDistanceAccuracy; }
      set
      {
        if (Equals(value, absDistanceAccuracy))
        {
          return;
        }

        absDistanceAccuracy = value;
        RaisePropertyChangedEvent("AbsDistanceAccuracy");
      }
    }

    #endregion AbsDistanceAccuracy

    #region RelDistanceAccuracy

    public double RelDistanceAccuracy
    {
      get { return relDistanceAccuracy; }
      set
      {
        if (Equals(value, relDistanceAccuracy))
        {
          return;
        }

        relDistanceAccuracy = value;
        RaisePropertyChangedEvent("RelDistanceAccuracy");
      }
    }

    #endregion RelDistanceAccuracy

    #region EDMKind

    public EnumViewModel EDMKindViewModel
    {
      get { return eDMKindViewModel.Value; }
    }

    public EDMKind EDMKind
    {
      get { return eDMKind; }
      set
      {
        eDMKind = value;
        RaisePropertyChangedEvent("EDMKind");

        if (eDMKindViewModel.IsValueCreated)
        {
          // The view model is only created if there is a need for sync at the view side.
          eDMKindViewModel.Value.Value = eDMKind;
        }
      }
    }

    private void UpdateEDMKind(object sender, PropertyChangedEventArgs e)
    {
      eDMKind = (EDMKind)eDMKindViewModel.Value.Value;
      RaisePropertyChangedEvent("EDMKind");
    }

    private EnumViewModel CreateEDMKindViewModel()
    {
      var eDMKindViewModel = new EnumViewModel(typeof(EDMKind), eDMKind);
      eDMKindViewModel.PropertyChanged += UpdateEDMKind;

      return eDMKindViewModel;
    }

    #endregion EDMKind

    #region EDMMode

    public EnumViewModel EDMModeViewModel
    {
      get { return eDMModeViewModel.Value; }
    }

    public EDMMode EDMMode
    {
      get { return eDMMode; }
      set
      {
        eDMMode = value;
        RaisePropertyChangedEvent("EDMMode");

        if (eDMModeViewModel.IsValueCreated)
        {
          // The model is only created if there is a need for sync at the view side.
          eDMModeViewModel.Value.Value = eDMMode;
        }
      }
    }

    private void UpdateEDMMode(object sender, PropertyChangedEventArgs e)
    {
      eDMMode = (EDMMode)eDMModeViewModel.Value.Value;
      RaisePropertyChangedEvent("EDMMode");
    }

    private EnumViewModel CreateEDMModeViewModel()
    {
      var eDMModeViewModel = new EnumViewModel(typeof(EDMMode), eDMMode);
      eDMModeViewModel.PropertyChanged += UpdateEDMMode;
      
      return eDMModeViewModel;
    }

    #endregion EDMMode

    #region ATRMode

    public EnumViewModel ATRModeViewModel
    {
      get { return aTRModeViewModel.Value; }
    }

    public ATRMode ATRMode
    {
      get { return aTRMode; }
      set
      {
        aTRMode = value;
        RaisePropertyChangedEvent("ATRMode");

        if (aTRModeViewModel.IsValueCreated)
        {
          // The model is only created if there is a need for sync at the view side.
          aTRModeViewModel.Value.Value = aTRMode;
        }
      }
    }

    private void UpdateATRMode(object sender, PropertyChangedEventArgs e)
    {
      aTRMode = (ATRMode)aTRModeViewModel.Value.Value;
      RaisePropertyChangedEvent("ATRMode");
    }

    private EnumViewModel CreateATRModeViewModel()
    {
      var aTRModeViewModel = new EnumViewModel(typeof(ATRMode), aTRMode);
      aTRModeViewModel.PropertyChanged += UpdateATRMode;

      return aTRModeViewModel;
    }

    #endregion ATRMode

    #region General

    public bool Equals(ITPSInstrumentMeasurement other)
    {
      return TPSInstrumentMeasurementMetadata.AreEqual(this, other);
    }

    #endregion
  }
}

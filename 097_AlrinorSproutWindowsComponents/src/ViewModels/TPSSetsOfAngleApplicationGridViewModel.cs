/*
 * A grid row view model that shows one TPS instrument setup's sets-of-angles application: target
 * and set counts, standard deviations, reduced orientation, instrument info, setup method text and
 * the coordinates of the setup's technical point. SetInstrumentSetup is the one place that copies
 * these values from a setup. It runs from the constructor, from UpdateInstrumentSetup, and when a
 * replacement domain object is itself a setup. The object reference, setup method text and
 * position are FastLazy wrappers that are rebuilt on each assignment, and their factories read the
 * instrumentSetup field as it is at that time. OpenWizard passes the current setup to a command
 * looked up by name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Controls.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ViewModels {
  public sealed class TPSSetsOfAngleApplicationGridViewModel : DomainItemViewModel, IWizardItem {
    #region Fields

    /// <summary>
    /// Points at the sets-of-angles application through its owning setup. It is replaced in
    /// SetInstrumentSetup so that ERef follows the latest setup.
    /// </summary>
    private FastLazy<IObjectReference> objectReference;

    private string instrumentSerialNumber;
    private ITPSInstrumentSetup instrumentSetup;
    private string instrumentType;
    private double reducedOrientation;
    private double sdAvgHorizontalAngle;
    private double sdAvgSlopeDistance;
    private double sdAvgVerticalAngle;
    private double sdHorizontalAngle;
    private double sdSlopeDistance;
    private double sdVerticalAngle;
    private int setCounts;
    private FastLazy<string> setupMethod;
    private int targetsCount;

    private FastLazy<ExtendedPosition> extendedPosition;

    private bool canOpenWizard;

    private int customCount;
    #endregion

    /// <summary>
    /// The row shows the setup's sets of angles application, as UpdateInstrumentSetup does.
    /// </summary>
    public TPSSetsOfAngleApplicationGridViewModel(DomainItemViewModelContext context, ITPSInstrumentSetup instrumentSetup)
      : base(context, (IDomainObject)instrumentSetup.SetsOfAnglesApplication) {
      // This must run before any property is read, because every getter reads fields that only
      // SetInstrumentSetup fills.
      SetInstrumentSetup(instrumentSetup);
    }

    //--------------------------------------------------------------------------------------------------------

    #region Properties

    /// <summary>
    /// Gets or sets a value indicating whether this instance can open wizard.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance can open wizard; otherwise, <c>false</c>.
    /// </value>
    public bool CanOpenWizard { get => canOpenWizard; set => canOpenWizard = value; }

    public int CustomCount { get => customCount; set => customCount = value; }

    public override IObjectReference ERef {
      get { return objectReference.Value; }
    }

    /// <summary>
    /// The three ordinates all come from one ExtendedPosition, which is built from the setup's
    /// technical point and the document perspective.
    /// </summary>
    public double FirstOrdinate {
      get { return extendedPosition.Value.FirstValue; }
    }

    public string InstrumentSerialNumber {
      get { return instrumentSerialNumber; }
    }

    public ITPSInstrumentSetup InstrumentSetup {
      get { return instrumentSetup; }
    }

    public string InstrumentType {
      get { return instrumentType; }
    }

    public double ReducedOrientation {
      get { return reducedOrientation; }
    }

    public double SdAvgHorizontalAngle {
      get { return sdAvgHorizontalAngle; }
    }

    public double SdAvgSlopeDistance {
      get { return sdAvgSlopeDistance; }
    }

    public double SdAvgVerticalAngle {
      get { return sdAvgVerticalAngle; }
    }

    public double SdHorizontalAngle {
      get { return sdHorizontalAngle; }
    }

    public double SdSlopeDistance {
      get { return sdSlopeDistance; }
    }

    public double SdVerticalAngle {
      get { return sdVerticalAngle; }
    }

    public double SecondOrdinate {
      get { return extendedPosition.Value.SecondValue; }
    }

    public int SetCounts {
      get { return setCounts; }
      set {
        // The equality guard skips the notification when the count is unchanged. When the count
        // does change, the change event is raised for SetupMethod rather than for SetCounts.
        if (setCounts == value) {
          return;
        }

        setCounts = value;
        NotifyOfPropertyChange(() => SetupMethod);
      }
    }

    public string SetupMethod {
      get { return setupMethod.Value; }
    }

    public int TargetsCount {
      get { return targetsCount; }
    }

    public double ThirdOrdinate {
      get { return extendedPosition.Value.ThirdValue; }
    }

    #endregion

    //--------------------------------------------------------------------------------------------------------

    #region Public Methods

    public void OpenWizard() {
      // If no command is registered under this name, the method returns and nothing happens.
      ICommand command = ApplicationCommand.Create("TPSInstrumentSetupWizard", false);
      if (command == null) {
        return;
      }

      // The wizard gets the document context and a one-element array that wraps the current setup
      // through ObjectProvider.TryCreate.
      command.Execute(
        new TPSInstrumentSetupParameters(
          Context.DocumentContext,
          new[] { ObjectProvider<TPSInstrumentSetup>.TryCreate(InstrumentSetup) }));
    }

    /// <summary>
    /// The order matters: the fields are refilled first, then the base gets the new application as
    /// its domain object, then the label and image are updated when metadata supplies a
    /// representation, and last Refresh raises change notification for every property.
    /// </summary>
    public void UpdateInstrumentSetup(TPSInstrumentSetup tpsInstrumentSetup) {
      SetInstrumentSetup(tpsInstrumentSetup);
      var domainObject = (IDomainObject)tpsInstrumentSetup.SetsOfAnglesApplication;
      SetDomainObject(domainObject);
      var description = ((IMetadataProvider)domainObject).Representation();
      if (description != null) {
        UpdateRepresentation(description.Label, description.ImageKey, false);
      }

      Refresh();
    }

    protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject) {
      // The instrument setup is only replaced when the new domain object is itself a setup; otherwise
      // the setup assigned through SetInstrumentSetup is kept.
      var newInstrumentSetup = newObject as ITPSInstrumentSetup;
      if (newInstrumentSetup != null) {
        SetInstrumentSetup(newInstrumentSetup);
      }

      base.OnReplaceDomainObject(oldObject, newObject);
    }
    #endregion

    private IObjectReference CreateObjectReference() {
      // This cast to the concrete type throws InvalidCastException if the setup is a different
      // ITPSInstrumentSetup implementation.
      TPSInstrumentSetup tPSInstrumentSetup = (TPSInstrumentSetup)instrumentSetup;
      return ObjectReference.Create<TPSInstrumentSetup, ITPSSetsOfAnglesApplication>(
        tPSInstrumentSetup,
        tpsInstrumentSetup => tpsInstrumentSetup.SetsOfAnglesApplication);
    }

    private ExtendedPosition CreateExtendedPosition() {
      return new ExtendedPosition(((ISetup)instrumentSetup).TechnicalPoint, Context.DocumentContext.Perspective);
    }

    private void SetInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup) {
      instrumentSetup = tpsInstrumentSetup;
      objectReference = new FastLazy<IObjectReference>(CreateObjectReference);

      // Targets and Sets are cast to List, so any other collection type throws here. Empty lists
      // give counts of 0.
      targetsCount = ((List<ITPSSetsOfAnglesTarget>)instrumentSetup.SetsOfAnglesApplication.Targets).Count;
      setCounts = ((List<ITPSSetsOfAngles>)instrumentSetup.SetsOfAnglesApplication.Sets).Count;

      // For the Adjustment or SetsOfAngles sources, the text translates the azimuth source itself.
      // Otherwise it translates the setup application's method, and a missing application falls
      // back to the enum's default value.
      if (instrumentSetup.OrientationAzimuthSource == OrientationAzimuthSource.Adjustment
          || instrumentSetup.OrientationAzimuthSource == OrientationAzimuthSource.SetsOfAngles) {
        setupMethod = EnumTranslationProvider.GetLazyTranslation(instrumentSetup.OrientationAzimuthSource);
      }
      else {
        setupMethod = EnumTranslationProvider.GetLazyTranslation(instrumentSetup.SetupApplication?.SetupMethod ?? default(TPSSetupMethod));
      }

      // These statistics are copied once, so later changes on the application show up only after
      // SetInstrumentSetup runs again.
      sdAvgHorizontalAngle = instrumentSetup.SetsOfAnglesApplication.SdAvgHorizontalAngle;
      sdAvgVerticalAngle = instrumentSetup.SetsOfAnglesApplication.SdAvgVerticalAngle;
      sdAvgSlopeDistance = instrumentSetup.SetsOfAnglesApplication.SdAvgSlopeDistance;
      sdHorizontalAngle = instrumentSetup.SetsOfAnglesApplication.SdHorizontalAngle;
      sdVerticalAngle = instrumentSetup.SetsOfAnglesApplication.SdVerticalAngle;
      sdSlopeDistance = instrumentSetup.SetsOfAnglesApplication.SdSlopeDistance;
      reducedOrientation = instrumentSetup.SetsOfAnglesApplication.ReducedOrientation;

      extendedPosition = new FastLazy<ExtendedPosition>(CreateExtendedPosition);

      // A missing InstrumentInfo yields empty strings, so the type and serial number getters never
      // return null.
      if (instrumentSetup.InstrumentInfo != null) {
        instrumentType = instrumentSetup.InstrumentInfo.Type;
        instrumentSerialNumber = instrumentSetup.InstrumentInfo.SerialNumber;
      }
      else {
        instrumentType = string.Empty;
        instrumentSerialNumber = string.Empty;
      }
    }
  }
}

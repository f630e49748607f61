/*
 * Backs a flyout item for a total-station measurement's coordinate-system scale corrections in
 * parts per million, with separate geometric, height and projection values. Initialization
 * computes the height and projection values, and Apply writes only the geometric value back into
 * the measurement's correction.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

using Caliburn.Micro;
using Contracts;
using Dom;
using Dom.Tps;
using Geomatics.Contracts.CoordinateSystems;
using Geomatics.Math;
using Properties;
using Workspace;
using System;

public partial class CoordinateSystemViewModel : Screen, IFlyoutItemViewModel {
  public string ImageKey { get; set; }

  private readonly IDocumentContext documentContext;
  private readonly ITPSMeasurement measurement;
  private readonly ITransformationSetProvider transformationSetProvider;
  private double geometricPPM;
  private double heightPPM;
  private double projectionPPM;

  /// <summary>
  /// Both arguments are required. The transformation set provider stays null when the document has
  /// no perspective or it is disposed, so code that reads it must allow for null.
  /// </summary>
  public CoordinateSystemViewModel(IDocumentContext documentContext, ITPSMeasurement measurement) {
    if (documentContext == null) {
      throw new ArgumentNullException("documentContext");
    }

    if (measurement == null) {
      throw new ArgumentNullException("measurement");
    }

    this.documentContext = documentContext;
    this.measurement = measurement;

    if (this.documentContext.Perspective == null) {
      return;
    }

    if (this.documentContext.Perspective.IsDisposed) {
      return;
    }

    this.transformationSetProvider = this.documentContext.Perspective.TransformationSetProvider;
  }

  /// <summary>
  /// The private setter means only this class can change the value that Apply later copies.
  /// </summary>
  public double GeometricPPM {
    get {
      return geometricPPM;
    }

    private set {
      geometricPPM = value;
    }
  }

  public double HeightPPM {
    get {
      return heightPPM;
    }

    private set {
      heightPPM = value;
    }
  }

  public string Name {
    get {
      return Resources.Flyout_EditGeometricPPM_CoordinateSystem;
    }
  }

  public double ProjectionPPM {
    get {
      return projectionPPM;
    }

    private set {
      projectionPPM = value;
    }
  }

  public void Apply() {
    // Returns early when there is no correction or the value is NaN, leaving the existing
    // geometric correction unchanged.
    if (measurement.Correction == null || double.IsNaN(GeometricPPM)) {
      return;
    }

    measurement.Correction.GeometricPPM = GeometricPPM;
  }

  public void OnCancel() {
  }

  public void OnOk() {
  }

  /// <summary>
  /// Base initialization runs first, then the height and projection values are computed once, when
  /// the screen initializes.
  /// </summary>
  protected override void OnInitialize() {
    base.OnInitialize();

    ComputeHeightAndProjectionPPM();
  }
}

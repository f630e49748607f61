#region Using Directives

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Cogo;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

#endregion

namespace Alrinor.Sprout.Dom.Windows.Cogo.Applications;

/// <summary>
///   <para>Provides a Caliburn.Micro ViewModel for the <see cref="CogoMeasurePointToPointResult"/> domain class providing two-way data bindings.</para>
///   <para>For more details see the documentation of the corresponding domain class.</para>
/// </summary>
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataType(typeof(CogoMeasurePointToPointResultMetadata))]
public class CogoMeasurePointToPointResultViewModel : CogoResultViewModel, ICogoMeasurePointToPointResult {
  #region Fields

  private double azimuth;
  private double deltaEasting;
  private double deltaNorthing;
  private double deltaHeight;
  private Lazy<EnumViewModel> heightKindViewModel;
  private HeightKind heightKind;
  private double slopeDistance;
  private double horizontalDistance;
  private double zenithAngle;

  #endregion

  #region Constructors

  /// <summary>
  ///   Initializes a new instance of <see cref="CogoMeasurePointToPointResultViewModel"/> class wrapping the given domain object.
  /// </summary>
  public CogoMeasurePointToPointResultViewModel(CogoMeasurePointToPointResult boxedObject) : this() {
    if (boxedObject == null) {
      throw new ArgumentNullException("boxedObject");
    }
    BoxedObject = boxedObject;
  }

  /// <summary>
  ///   Initializes a new instance of <see cref="CogoMeasurePointToPointResultViewModel"/> class. This is the no-argument default constructor.
  /// </summary>
  protected CogoMeasurePointToPointResultViewModel() {
    azimuth = double.NaN;
    deltaEasting = double.NaN;
    deltaNorthing = double.NaN;
    deltaHeight = double.NaN;
    slopeDistance = double.NaN;
    horizontalDistance = double.NaN;
    zenithAngle = double.NaN;
    heightKindViewModel = new Lazy<EnumViewModel>(CreateHeightKindViewModel);
  }

  #endregion

  #region Properties

  /// <summary>
  ///   Gets the calculated azimut of line between point1 and point2 [gon].
  /// </summary>
  public double Azimuth {
    get { return azimuth; }
    set {
      if (object.Equals(value, azimuth))
        return;
      azimuth = value;
      RaisePropertyChangedEvent("Azimuth");
    }
  }

  /// <summary>
  ///   Gets the calculated delta easting (p2 - p1) [m].
  /// </summary>
  public double DeltaEasting {
    get { return deltaEasting; }
    set {
      if (object.Equals(value, deltaEasting))
        return;
      deltaEasting = value;
      RaisePropertyChangedEvent("DeltaEasting");
    }
  }

  /// <summary>
  ///   Gets the calculated delta northing (p2 - p1) [m].
  /// </summary>
  public double DeltaNorthing {
    get { return deltaNorthing; }
    set {
      if (object.Equals(value, deltaNorthing))
        return;
      deltaNorthing = value;
      RaisePropertyChangedEvent("DeltaNorthing");
    }
  }

  /// <summary>
  ///   Gets the calculated delta height (p2 - p1) [m].
  /// </summary>
  public double DeltaHeight {
    get { return deltaHeight; }
    set {
      if (object.Equals(value, deltaHeight))
        return;
      deltaHeight = value;
      RaisePropertyChangedEvent("DeltaHeight");
    }
  }

  /// <summary>
  ///   Gets the heightKind property wrapped within a <see cref="EnumViewModel"/>.
  /// </summary>
  public EnumViewModel HeightKindViewModel {
    get { return heightKindViewModel.Value; }
  }

  /// <summary>
  ///   Gets the kind of heights [UNITLESS].
  /// </summary>
  public HeightKind HeightKind {
    get { return heightKind; }
    set {
      heightKind = value;
      RaisePropertyChangedEvent("HeightKind");
      if (heightKindViewModel.IsValueCreated) {
        heightKindViewModel.Value.Value = heightKind;
      }
    }
  }

  /// <summary>
  ///   Gets the calculated slope distance between point1 and point2 [m].
  /// </summary>
  public double SlopeDistance {
    get { return slopeDistance; }
    set {
      if (object.Equals(value, slopeDistance))
        return;
      slopeDistance = value;
      RaisePropertyChangedEvent("SlopeDistance");
    }
  }

  /// <summary>
  ///   Gets the calculated horizontal distance between point1 and point2 [m].
  /// </summary>
  public double HorizontalDistance {
    get { return horizontalDistance; }
    set {
      if (object.Equals(value, horizontalDistance))
        return;
      horizontalDistance = value;
      RaisePropertyChangedEvent("HorizontalDistance");
    }
  }

  /// <summary>
  ///   Gets the calculated zenith angle between point1 and point2 [gon].
  /// </summary>
  public double ZenithAngle {
    get { return zenithAngle; }
    set {
      if (object.Equals(value, zenithAngle))
        return;
      zenithAngle = value;
      RaisePropertyChangedEvent("ZenithAngle");
    }
  }

  #endregion

  #region Methods

  /// <summary>
  /// Determines whether the specified <see cref="CogoMeasurePointToPointResult"/> is equal to this instance.
  /// </summary>
  public bool Equals(ICogoMeasurePointToPointResult other) {
    return CogoMeasurePointToPointResultMetadata.AreEqual(this, other);
  }

  private void UpdateHeightKind(object sender, PropertyChangedEventArgs e) {
    heightKind = (HeightKind)heightKindViewModel.Value.Value;
    RaisePropertyChangedEvent("HeightKind");
  }

  private EnumViewModel CreateHeightKindViewModel() {
    var enumViewModel = new EnumViewModel(typeof(HeightKind), heightKind);
    enumViewModel.PropertyChanged += UpdateHeightKind;
    return enumViewModel;
  }

  #endregion
}

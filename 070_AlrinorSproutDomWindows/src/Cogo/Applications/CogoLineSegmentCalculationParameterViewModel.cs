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
///   <para>Provides a Caliburn.Micro ViewModel for the <see cref="CogoLineSegmentCalculationParameter"/> domain class providing two-way data bindings.</para>
///   <para>For more details see the documentation of the corresponding domain class.</para>
/// </summary>
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataType(typeof(CogoLineSegmentCalculationParameterMetadata))]
public class CogoLineSegmentCalculationParameterViewModel : CogoCurveCalculationParameterViewModel, ICogoLineSegmentCalculationParameter {
  #region Fields

  private Lazy<EnumViewModel> lineSegmentConstructionKindViewModel;
  private CogoLineSegmentConstructionKind lineSegmentConstructionKind;

  #endregion

  #region Constructors

  /// <summary>
  ///   Initializes a new instance of <see cref="CogoLineSegmentCalculationParameterViewModel"/> class wrapping the given domain object.
  /// </summary>
  public CogoLineSegmentCalculationParameterViewModel(CogoLineSegmentCalculationParameter boxedObject) : this() {
    if (boxedObject == null) {
      throw new ArgumentNullException("boxedObject");
    }
    BoxedObject = boxedObject;
  }

  /// <summary>
  ///   Initializes a new instance of <see cref="CogoLineSegmentCalculationParameterViewModel"/> class. This is the no-argument default constructor.
  /// </summary>
  protected CogoLineSegmentCalculationParameterViewModel() {
    lineSegmentConstructionKindViewModel = new Lazy<EnumViewModel>(CreateLineSegmentConstructionKindViewModel);
  }

  #endregion

  #region Properties

  /// <summary>
  ///   Gets the lineSegmentConstructionKind property wrapped within a <see cref="EnumViewModel"/>.
  /// </summary>
  public EnumViewModel LineSegmentConstructionKindViewModel {
    get { return lineSegmentConstructionKindViewModel.Value; }
  }

  /// <summary>
  ///   Gets or sets the kind of line segment construction.
  /// </summary>
  public CogoLineSegmentConstructionKind LineSegmentConstructionKind {
    get { return lineSegmentConstructionKind; }
    set {
      lineSegmentConstructionKind = value;
      RaisePropertyChangedEvent("LineSegmentConstructionKind");
      if (lineSegmentConstructionKindViewModel.IsValueCreated) {
        lineSegmentConstructionKindViewModel.Value.Value = lineSegmentConstructionKind;
      }
    }
  }

  #endregion

  #region Methods

  /// <summary>
  /// Determines whether the specified <see cref="CogoLineSegmentCalculationParameter"/> is equal to this instance.
  /// </summary>
  public bool Equals(ICogoLineSegmentCalculationParameter other) {
    return CogoLineSegmentCalculationParameterMetadata.AreEqual(this, other);
  }

  private void UpdateLineSegmentConstructionKind(object sender, PropertyChangedEventArgs e) {
    lineSegmentConstructionKind = (CogoLineSegmentConstructionKind) lineSegmentConstructionKindViewModel.Value.Value;
    RaisePropertyChangedEvent("LineSegmentConstructionKind");
  }

  private EnumViewModel CreateLineSegmentConstructionKindViewModel() {
    var enumViewModel = new EnumViewModel(typeof(CogoLineSegmentConstructionKind), lineSegmentConstructionKind);
    enumViewModel.PropertyChanged += UpdateLineSegmentConstructionKind;
    return enumViewModel;
  }

  #endregion
}

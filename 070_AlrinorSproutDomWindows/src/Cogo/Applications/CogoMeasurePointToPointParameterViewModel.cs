#region Using Directives

using System;
using System.CodeDom.Compiler;

using Alrinor.Sprout.ComponentModel;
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
///   <para>Provides a Caliburn.Micro ViewModel for the <see cref="CogoMeasurePointToPointParameter"/> domain class providing two-way data bindings.</para>
///   <para>For more details see the documentation of the corresponding domain class.</para>
/// </summary>
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataType(typeof(CogoMeasurePointToPointParameterMetadata))]
public class CogoMeasurePointToPointParameterViewModel : CogoParameterViewModel, ICogoMeasurePointToPointParameter {
  #region Fields

  private IPoint3 point1;
  private IPoint3 point2;

  #endregion

  #region Constructors

  /// <summary>
  ///   Initializes a new instance of <see cref="CogoMeasurePointToPointParameterViewModel"/> class wrapping the given domain object.
  /// </summary>
  public CogoMeasurePointToPointParameterViewModel(CogoMeasurePointToPointParameter boxedObject) : this() {
    if (boxedObject == null) {
      throw new ArgumentNullException("boxedObject");
    }
    BoxedObject = boxedObject;
  }

  /// <summary>
  ///   Initializes a new instance of <see cref="CogoMeasurePointToPointParameterViewModel"/> class. This is the no-argument default constructor.
  /// </summary>
  protected CogoMeasurePointToPointParameterViewModel() {
  }

  #endregion

  #region Properties

  /// <summary>
  ///   Gets or sets the three dimensional point, where the computation should start.
  /// </summary>
  public IPoint3 Point1 {
    get { return point1; }
    set {
      if (object.Equals(value, point1))
        return;
      point1 = value;
      RaisePropertyChangedEvent("Point1");
    }
  }

  /// <summary>
  ///   Gets or sets the second three dimensional point of the computation.
  /// </summary>
  public IPoint3 Point2 {
    get { return point2; }
    set {
      if (object.Equals(value, point2))
        return;
      point2 = value;
      RaisePropertyChangedEvent("Point2");
    }
  }

  #endregion

  #region Methods

  /// <summary>
  /// Determines whether the specified <see cref="CogoMeasurePointToPointParameter"/> is equal to this instance.
  /// </summary>
  public bool Equals(ICogoMeasurePointToPointParameter other) {
    return CogoMeasurePointToPointParameterMetadata.AreEqual(this, other);
  }

  #endregion
}

#pragma warning disable CA1200 // Avoid using cref tags with a prefix.
#pragma warning disable CA1307 // Specify StringComparison for clarity.
#pragma warning disable CA1309 // Use ordinal string comparison.
#pragma warning disable CA1721 // Property names should not match get methods.
#pragma warning disable CA1819 // Properties should not return arrays.
#pragma warning disable CA2214 // Do not call overridable methods in constructors.
#pragma warning disable NUnit1002 // Fixture may only contain one of: TestFixtureAttribute, GeneratedCodeAttribute.

using System;
using System.Linq;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;

using Alrinor.Sprout.Dom.Windows.Tps;
using System.Collections.Generic;

using System.CodeDom.Compiler;namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
  /// <summary>ViewModel for class TPSSetsOfAngles</summary>
  [MetadataTypeAttribute(typeof(TPSSetsOfAnglesApplicationMetadata))][GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class TPSSetsOfAnglesApplicationViewModel : ApplicationViewModel, ITPSSetsOfAnglesApplication
  {
    #region Attributes

    /// <summary>
    ///   Field for property <see cref="CurrentTPSSetsOfAnglesTarget"/>
    /// </summary>
    private ITPSSetsOfAnglesTarget currentTPSSetsOfAnglesTarget;

    /// <summary>
    ///   Field for property <see cref="Name"/>
    /// </summary>
    private string name;

    /// <summary>
    ///   Field for property <see cref="SdAvgHorizontalAngle"/>
    /// </summary>
    private double sdAvgHorizontalAngle;

    /// <summary>
    ///   Field for property <see cref="SdAvgVerticalAngle"/>
    /// </summary>
    private double sdAvgVerticalAngle;

    /// <summary>
    ///   Field for property <see cref="SdAvgSlopeDistance"/>
    /// </summary>
    private double sdAvgSlopeDistance;

    /// <summary>
    ///   Field for property <see cref="SdAvgHorizontalDistance"/>
    /// </summary>
    private double sdAvgHorizontalDistance;

    /// <summary>
    ///   Field for property <see cref="SdAvgVerticalDistance"/>
    /// </summary>
    private double sdAvgVerticalDistance;

    /// <summary>
    ///   Field for property <see cref="SdHorizontalAngle"/>
    /// </summary>
    private double sdHorizontalAngle;

    /// <summary>
    ///   Field for property <see cref="SdVerticalAngle"/>
    /// </summary>
    private double sdVerticalAngle;

    /// <summary>
    ///   Field for property <see cref="SdSlopeDistance"/>
    /// </summary>
    private double sdSlopeDistance;

    /// <summary>
    ///   Field for property <see cref="SdHorizontalDistance"/>
    /// </summary>
    private double sdHorizontalDistance;

    /// <summary>
    ///   Field for property <see cref="SdVerticalDistance"/>
    /// </summary>
    private double sdVerticalDistance;

    /// <summary>
    ///   Field for property <see cref="ReducedOrientation"/>
    /// </summary>
    private double reducedOrientation;

    /// <summary>
    ///   Field for property <see cref="Parameter"/>
    /// </summary>
    private ITPSSetsOfAnglesParameter parameter;

    /// <summary>
    ///   Field for property <see cref="Sets"/>
    /// </summary>
    private List<ITPSSetsOfAngles> sets;

    /// <summary>
    ///   Field for property <see cref="Targets"/>
    /// </summary>
    private List<ITPSSetsOfAnglesTarget> targets;
    #endregion

    #region Custom extension of Properties

    /// <summary>
    ///   Gets or sets the current TPS sets of angles target.
    /// </summary>
    /// <value>The current TPS sets of angles target.</value>
    public ITPSSetsOfAnglesTarget CurrentTPSSetsOfAnglesTarget
    {
      get
      {
        if (this.currentTPSSetsOfAnglesTarget == null && this.Targets.Count > 0)
        {
          this.currentTPSSetsOfAnglesTarget = this.Targets[0];
        }

        return this.currentTPSSetsOfAnglesTarget;
      }

      set
      {
        if (this.currentTPSSetsOfAnglesTarget == value) return;
        this.currentTPSSetsOfAnglesTarget = value;
        this.RaisePropertyChangedEvent("CurrentTPSSetsOfAnglesTarget");
      }
    }

    /// <summary>
    /// Gets the number of sets with an assigned target (i.e. observed sets). Warning: the number of sets
    /// is not equal to the number of targets. If the same target is observed multiple times, it will be
    /// a single target but multpile sets.
    /// </summary>
    public int SetCounts
    {
      get
      {
        if (this.sets == null) return 0;
        var vs = TPSSetsOfAnglesApplicationExtensions.GetValidSets(this);
        if (vs == null) return 0;
        return vs.Count(set => set.Value);
      }
    }

    /// <summary>
    /// Gets the number of targets.
    /// </summary>
    public int TargetsCount
    {
      get
      {
        var vtargets = this.targets;
        if (vtargets == null) return 0;
        return vtargets.Count;
      }
    }

    /// <summary>
    /// Return the TPS instrument setup aggregated by this application.
    /// </summary>
    public ITPSInstrumentSetup TPSInstrumentSetup
    {
      get
      {
        return this.Setup();
      }
    }
    #endregion

    #region Constructors

    /// <summary>Initializes a new instance of the <see cref="TPSSetsOfAnglesApplicationViewModel" /> class.</summary>
    /// <param name="boxedObject">The boxed object.</param>
    /// <exception cref="ArgumentNullException">Thrown when one or more required arguments are null.</exception>
    public TPSSetsOfAnglesApplicationViewModel(TPSSetsOfAnglesApplication boxedObject)
      : this()
    {
      if (boxedObject == null)
      {
        throw new ArgumentNullException("boxedObject");
      }
      this.BoxedObject = boxedObject;
    }

    /// <summary>Prevents a default instance of the <see cref="TPSSetsOfAnglesApplicationViewModel" /> class from being created.</summary>
    protected TPSSetsOfAnglesApplicationViewModel()
    {
      sdAvgHorizontalAngle = double.NaN;
      sdAvgVerticalAngle = double.NaN;
      sdAvgSlopeDistance = double.NaN;
      sdAvgHorizontalDistance = double.NaN;
      sdAvgVerticalDistance = double.NaN;
      sdHorizontalAngle = double.NaN;
      sdVerticalAngle = double.NaN;
      sdSlopeDistance = double.NaN;
      sdHorizontalDistance = double.NaN;
      sdVerticalDistance = double.NaN;
      reducedOrientation = double.NaN;
      sets = new List<ITPSSetsOfAngles>();
      targets = new List<ITPSSetsOfAnglesTarget>();
    }
    #endregion

    #region Members of ITPSSetsOfAnglesApplication

    /// <summary>Name of the task.</summary>
    public string Name
    {
      get
      {
        return this.name;
      }

      set
      {
        if (value == this.name) return;
        this.name = value;
        this.RaisePropertyChangedEvent("Name");
      }
    }

    /// <summary>A posteriori sample standard deviation of the average hz value (try to avoid using averages, use each set instead)</summary>
    public double SdAvgHorizontalAngle
    {
      get
      {
        return this.sdAvgHorizontalAngle;
      }

      set
      {
        if (object.Equals(value, this.sdAvgHorizontalAngle)) return;
        this.sdAvgHorizontalAngle = value;
        this.RaisePropertyChangedEvent("SdAvgHorizontalAngle");
      }
    }

    /// <summary>A posteriori sample standard deviation of the average vz value</summary>
    public double SdAvgVerticalAngle
    {
      get
      {
        return this.sdAvgVerticalAngle;
      }

      set
      {
        if (object.Equals(value, this.sdAvgVerticalAngle)) return;
        this.sdAvgVerticalAngle = value;
        this.RaisePropertyChangedEvent("SdAvgVerticalAngle");
      }
    }

    /// <summary>A posteriori sample standard deviation of the average 3d distance</summary>
    public double SdAvgSlopeDistance
    {
      get
      {
        return this.sdAvgSlopeDistance;
      }

      set
      {
        if (object.Equals(value, sdAvgSlopeDistance)) return;
        this.sdAvgSlopeDistance = value;
        this.RaisePropertyChangedEvent("SdAvgSlopeDistance");
      }
    }

    /// <summary>A posteriori sample standard deviation of the average horizontal distance</summary>
    public double SdAvgHorizontalDistance
    {
      get
      {
        return this.sdAvgHorizontalDistance;
      }

      set
      {
        if (object.Equals(value, sdAvgHorizontalDistance)) return;
        this.sdAvgHorizontalDistance = value;
        this.RaisePropertyChangedEvent("SdAvgHorizontalDistance");
      }
    }

    /// <summary>A posteriori sample standard deviation of the average height difference</summary>
    public double SdAvgVerticalDistance
    {
      get
      {
        return this.sdAvgVerticalDistance;
      }

      set
      {
        if (object.Equals(value, sdAvgVerticalDistance)) return;
        this.sdAvgVerticalDistance = value;
        this.RaisePropertyChangedEvent("SdAvgVerticalDistance");
      }
    }

    /// <summary>A posteriori sample standard deviation of a single measured hz reading</summary>
    public double SdHorizontalAngle
    {
      get
      {
        return this.sdHorizontalAngle;
      }

      set
      {
        if (object.Equals(value, this.sdHorizontalAngle)) return;
        this.sdHorizontalAngle = value;
        this.RaisePropertyChangedEvent("SdHorizontalAngle");
      }
    }

    /// <summary>A posteriori sample standard deviation of a single measured vz reading</summary>
    public double SdVerticalAngle
    {
      get
      {
        return this.sdVerticalAngle;
      }

      set
      {
        if (object.Equals(value, this.sdVerticalAngle)) return;
        this.sdVerticalAngle = value;
        this.RaisePropertyChangedEvent("SdVerticalAngle");
      }
    }

    /// <summary>A posteriori sample standard deviation of a single measured 3d distance</summary>
    public double SdSlopeDistance
    {
      get
      {
        return this.sdSlopeDistance;
      }

      set
      {
        if (object.Equals(value, this.sdSlopeDistance)) return;
        this.sdSlopeDistance = value;
        this.RaisePropertyChangedEvent("SdSlopeDistance");
      }
    }

    /// <summary>A posteriori sample standard deviation of a single measured horizontal distance</summary>
    public double SdHorizontalDistance
    {
      get
      {
        return this.sdHorizontalDistance;
      }

      set
      {
        if (object.Equals(value, this.sdHorizontalDistance)) return;
        this.sdHorizontalDistance = value;
        this.RaisePropertyChangedEvent("SdHorizontalDistance");
      }
    }

    /// <summary>A posteriori sample standard deviation of a single measured height difference</summary>
    public double SdVerticalDistance
    {
      get
      {
        return this.sdVerticalDistance;
      }

      set
      {
        if (object.Equals(value, sdVerticalDistance)) return;
        this.sdVerticalDistance = value;
        this.RaisePropertyChangedEvent("SdVerticalDistance");
      }
    }

    /// <summary>Average reduced orientation over all valid sets.</summary>
    public double ReducedOrientation
    {
      get
      {
        return this.reducedOrientation;
      }

      set
      {
        DoubleWrapConstraint.Ensure(ref value, -2 * System.Math.PI, 2 * System.Math.PI);

        if (object.Equals(value, this.reducedOrientation)) return;
        this.reducedOrientation = value;
        this.RaisePropertyChangedEvent("ReducedOrientation");
      }
    }

    /// <summary>Task parameters.</summary>
    public ITPSSetsOfAnglesParameter Parameter
    {
      get
      {
        return this.parameter;
      }

      set
      {
        if (value == this.parameter) return;
        this.parameter = value;
        this.RaisePropertyChangedEvent("Parameter");
      }
    }

    /// <summary>Complete observations.</summary>
    public List<ITPSSetsOfAngles> Sets
    {
      get
      {
        return this.sets;
      }

      private set
      {
        if (!object.Equals(value, this.sets))
        {
          this.sets = value;
          this.RaisePropertyChangedEvent("Sets");
        }
      }
    }

    /// <summary>Targets (observation points).</summary>
    public List<ITPSSetsOfAnglesTarget> Targets
    {
      get
      {
        return this.targets;
      }

      private set
      {
        if (!object.Equals(value, this.targets))
        {
          this.targets = value;
          this.RaisePropertyChangedEvent("Targets");
        }
      }
    }
    #endregion

    #region IEquatable pattern

    /// <inheritdoc/>
    public bool Equals(ITPSSetsOfAnglesApplication other)
    {
      return TPSSetsOfAnglesApplicationMetadata.AreEqual(this, other);
    }

    #endregion
  }
}

using System;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
	/// <summary>
	/// View model class for the <see cref="StakeoutLineSegmentParameter" />.
	/// </summary>
	/// <example>
	/// <para>Sample showing how to access a <see cref="StakeoutLineSegmentParameterViewModel" />:</para>
    /// <code>
    /// StakeoutLineSegmentParameterViewModel viewModel = new StakeoutLineSegmentParameterViewModel(boxedObject);
    ///
    /// // Access the target model.
    /// StakeoutLineSegmentParameter boxedObject = (StakeoutLineSegmentParameter)viewModel.BoxedObject;
    /// </code>
	/// </example>
	[MetadataType(typeof(StakeoutLineSegmentParameterMetadata)), GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class StakeoutLineSegmentParameterViewModel : StakeoutPointParameterViewModel, IStakeoutLineSegmentParameter, IEquatable<IStakeoutLineSegmentParameter>
    {
	    #region "fields"

	    /// <summary>
	    /// The identifiers and positions start as null. The length, azimuth and grade start as NaN,
	    /// set by the protected constructor.
	    /// </summary>
	    private string featureId;
	    private string startPointId;
	    private IPosition startPosition;
	    private string endPointId;
	    private IPosition endPosition;
	    private double length;
	    private double azimuth;
	    private double grade;

	    #endregion

	    #region "constructors"

	    /// <summary>
	    /// Initializes a new instance of the <see cref="StakeoutLineSegmentParameterViewModel" /> class.
	    /// </summary>
	    /// <param name="boxedObject">
	    /// The <see cref="StakeoutLineSegmentParameter" /> model.
	    /// </param>
	    /// <exception cref="System.ArgumentNullException">
	    /// Indicating that <paramref name="boxedObject" /> is <c>null</c>.
	    /// </exception>
	    public StakeoutLineSegmentParameterViewModel(StakeoutLineSegmentParameter boxedObject)
		    : this()
	    {
		    // A null model throws here, before anything is stored.
		    if (boxedObject == null) throw new ArgumentNullException(nameof(boxedObject));

		    // This runs after the chained constructor, so the NaN defaults are set before the
		    // model is assigned.
		    this.BoxedObject = boxedObject;
	    }

	    /// <summary>
	    /// Initializes a new instance of the <see cref="StakeoutLineSegmentParameterViewModel" /> class.
	    /// </summary>
	    protected StakeoutLineSegmentParameterViewModel()
	    {
		    // NaN means "not given" for length, azimuth and grade. Zero is a valid azimuth and a
		    // valid grade, so it cannot serve as the marker.
		    this.length = double.NaN;
		    this.azimuth = double.NaN;
		    this.grade = double.NaN;
	    }

	    #endregion

	    #region "properties"

	    /// <summary>
	    /// Gets or sets <see cref="FeatureId"/> of this <see cref="IStakeoutLineSegmentParameter"/>.
	    /// </summary>
	    public string FeatureId
	    {
		    get { return this.featureId; }
		    set
		    {
			    // The static object.Equals gives ordinal string comparison and treats null as
			    // equal to null. An unchanged value raises no event.
			    if (Equals(value, this.featureId))
			    {
				    return;
			    }

			    this.featureId = value;
			    this.RaisePropertyChangedEvent(StakeoutLineSegmentParameterMetadata.PropertyFeatureId);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="StartPointId"/> of this <see cref="IStakeoutLineSegmentParameter"/>.
	    /// </summary>
	    public string StartPointId
	    {
		    get { return this.startPointId; }
		    set
		    {
			    if (Equals(value, this.startPointId))
			    {
				    return;
			    }

			    this.startPointId = value;
			    this.RaisePropertyChangedEvent(StakeoutLineSegmentParameterMetadata.PropertyStartPointId);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="StartPosition"/> of this <see cref="IStakeoutLineSegmentParameter"/>.
	    /// </summary>
	    public IPosition StartPosition
	    {
		    get { return this.startPosition; }
		    set
		    {
			    // For an interface type, == compares references. An equal but distinct position
			    // still raises the event.
			    if (value == this.startPosition)
			    {
				    return;
			    }

			    this.startPosition = value;
			    this.RaisePropertyChangedEvent(StakeoutLineSegmentParameterMetadata.PropertyStartPosition);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="EndPointId"/> of this <see cref="IStakeoutLineSegmentParameter"/>.
	    /// </summary>
	    public string EndPointId
	    {
		    get { return this.endPointId; }
		    set
		    {
			    if (Equals(value, this.endPointId))
			    {
				    return;
			    }

			    this.endPointId = value;
			    this.RaisePropertyChangedEvent(StakeoutLineSegmentParameterMetadata.PropertyEndPointId);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="EndPosition"/> of this <see cref="IStakeoutLineSegmentParameter"/>.
	    /// </summary>
	    public IPosition EndPosition
	    {
		    get { return this.endPosition; }
		    set
		    {
			    // Reference comparison, as for StartPosition.
			    if (value == this.endPosition)
			    {
				    return;
			    }

			    this.endPosition = value;
			    this.RaisePropertyChangedEvent(StakeoutLineSegmentParameterMetadata.PropertyEndPosition);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="Length"/> of this <see cref="IStakeoutLineSegmentParameter"/>.
	    /// </summary>
	    public double Length
	    {
		    get { return this.length; }
		    set
		    {
			    // The boxed Double.Equals treats NaN as equal to NaN, so re-clearing a value is
			    // silent. It treats 0.0 and -0.0 as equal, so that switch is skipped and the old
			    // sign is kept.
			    if (Equals(value, this.length))
			    {
				    return;
			    }

			    this.length = value;
			    this.RaisePropertyChangedEvent(StakeoutLineSegmentParameterMetadata.PropertyLength);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="Azimuth"/> of this <see cref="IStakeoutLineSegmentParameter"/>.
	    /// </summary>
	    public double Azimuth
	    {
		    get { return this.azimuth; }
		    set
		    {
			    // The same rules as for Length apply. For example, setting 0.0 when the stored
			    // value is -0.0 changes nothing and notifies nothing.
			    if (Equals(value, this.azimuth))
			    {
				    return;
			    }

			    this.azimuth = value;
			    this.RaisePropertyChangedEvent(StakeoutLineSegmentParameterMetadata.PropertyAzimuth);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="Grade"/> of this <see cref="IStakeoutLineSegmentParameter"/>.
	    /// </summary>
	    public double Grade
	    {
		    get { return this.grade; }
		    set
		    {
			    // The same NaN and signed-zero rules as for Length apply.
			    if (Equals(value, this.grade))
			    {
				    return;
			    }

			    this.grade = value;
			    this.RaisePropertyChangedEvent(StakeoutLineSegmentParameterMetadata.PropertyGrade);
		    }
	    }

	    #endregion

	    #region "methods"

	    /// <summary>
	    /// Determines whether the specified <see cref="IStakeoutLineSegmentParameter" />, is equal to this instance.
	    /// </summary>
	    /// <param name="other">
	    /// The object to compare with this instance.
	    /// </param>
	    /// <returns>
	    /// A System.Boolean value indicating whether the specified <see cref="IStakeoutLineSegmentParameter" />, 
	    /// is equal to this instance.
	    /// </returns>
	    public bool Equals(IStakeoutLineSegmentParameter other)
	    {
		    // The comparison is delegated to the shared metadata helper, so the view model and the
		    // model follow one definition of equality.
		    return StakeoutLineSegmentParameterMetadata.AreEqual(this, other);
	    }

	    #endregion

    }
}

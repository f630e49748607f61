using System;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
	/// <summary>
	/// View model class for the <see cref="StakeoutArcParameter" />.
	/// </summary>
	/// <example>
	/// <para>Sample showing how to access a <see cref="StakeoutArcParameterViewModel" />:</para>
    /// <code>
    /// StakeoutArcParameterViewModel viewModel = new StakeoutArcParameterViewModel(boxedObject);
    ///
    /// // Access the target model.
    /// StakeoutArcParameter boxedObject = (StakeoutArcParameter)viewModel.BoxedObject;
    /// </code>
	/// </example>
	[MetadataType(typeof(StakeoutArcParameterMetadata)), GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class StakeoutArcParameterViewModel : StakeoutPointParameterViewModel, IStakeoutArcParameter, IEquatable<IStakeoutArcParameter>
    {
	    #region "fields"

	    /// <summary>
	    /// Every field keeps its default until a setter or the base class assigns it. The
	    /// identifiers and positions start as null, and the numeric fields are set to NaN by the
	    /// protected constructor.
	    /// </summary>
	    private string featureId;
	    private string startPointId;
	    private IPosition startPosition;
	    private string endPointId;
	    private IPosition endPosition;
	    private string midPointId;
	    private IPosition midPosition;
	    private double length;
	    private double radius;

	    #endregion

	    #region "constructors"

	    /// <summary>
	    /// Initializes a new instance of the <see cref="StakeoutArcParameterViewModel" /> class.
	    /// </summary>
	    /// <param name="boxedObject">
	    /// The <see cref="StakeoutArcParameter" /> model.
	    /// </param>
	    /// <exception cref="System.ArgumentNullException">
	    /// Indicating that <paramref name="boxedObject" /> is <c>null</c>.
	    /// </exception>
	    public StakeoutArcParameterViewModel(StakeoutArcParameter boxedObject)
		    : this()
	    {
		    // The null check runs before BoxedObject is assigned, so a null model throws and is
		    // never stored.
		    if (boxedObject == null) throw new ArgumentNullException(nameof(boxedObject));

		    // This runs after the chained constructor, so the NaN defaults for length and radius
		    // are already in place when the model is assigned.
		    this.BoxedObject = boxedObject;
	    }

	    /// <summary>
	    /// Initializes a new instance of the <see cref="StakeoutArcParameterViewModel" /> class.
	    /// </summary>
	    protected StakeoutArcParameterViewModel()
	    {
		    // NaN marks a length or radius that has not been given. Zero would read as a real
		    // measurement of an arc with no extent.
		    this.length = double.NaN;
		    this.radius = double.NaN;
	    }

	    #endregion

	    #region "properties"

	    /// <summary>
	    /// Gets or sets <see cref="FeatureId"/> of this <see cref="IStakeoutArcParameter"/>.
	    /// </summary>
	    public string FeatureId
	    {
		    get { return this.featureId; }
		    set
		    {
			    // The static object.Equals compares strings by ordinal value and treats two nulls
			    // as equal. Assigning the same text, or null over null, raises no event.
			    if (Equals(value, this.featureId))
			    {
				    return;
			    }

			    this.featureId = value;
			    this.RaisePropertyChangedEvent(StakeoutArcParameterMetadata.PropertyFeatureId);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="StartPointId"/> of this <see cref="IStakeoutArcParameter"/>.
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
			    this.RaisePropertyChangedEvent(StakeoutArcParameterMetadata.PropertyStartPointId);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="StartPosition"/> of this <see cref="IStakeoutArcParameter"/>.
	    /// </summary>
	    public IPosition StartPosition
	    {
		    get { return this.startPosition; }
		    set
		    {
			    // For an interface type, == compares references. A different IPosition instance
			    // with the same coordinates still counts as a change and raises the event.
			    if (value == this.startPosition)
			    {
				    return;
			    }

			    this.startPosition = value;
			    this.RaisePropertyChangedEvent(StakeoutArcParameterMetadata.PropertyStartPosition);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="EndPointId"/> of this <see cref="IStakeoutArcParameter"/>.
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
			    this.RaisePropertyChangedEvent(StakeoutArcParameterMetadata.PropertyEndPointId);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="EndPosition"/> of this <see cref="IStakeoutArcParameter"/>.
	    /// </summary>
	    public IPosition EndPosition
	    {
		    get { return this.endPosition; }
		    set
		    {
			    // Reference comparison again: only the same instance, or null over null, is
			    // skipped.
			    if (value == this.endPosition)
			    {
				    return;
			    }

			    this.endPosition = value;
			    this.RaisePropertyChangedEvent(StakeoutArcParameterMetadata.PropertyEndPosition);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="MidPointId"/> of this <see cref="IStakeoutArcParameter"/>.
	    /// </summary>
	    public string MidPointId
	    {
		    get { return this.midPointId; }
		    set
		    {
			    if (Equals(value, this.midPointId))
			    {
				    return;
			    }

			    this.midPointId = value;
			    this.RaisePropertyChangedEvent(StakeoutArcParameterMetadata.PropertyMidPointId);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="MidPosition"/> of this <see cref="IStakeoutArcParameter"/>.
	    /// </summary>
	    public IPosition MidPosition
	    {
		    get { return this.midPosition; }
		    set
		    {
			    // Reference comparison, as for StartPosition and EndPosition.
			    if (value == this.midPosition)
			    {
				    return;
			    }

			    this.midPosition = value;
			    this.RaisePropertyChangedEvent(StakeoutArcParameterMetadata.PropertyMidPosition);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="Length"/> of this <see cref="IStakeoutArcParameter"/>.
	    /// </summary>
	    public double Length
	    {
		    get { return this.length; }
		    set
		    {
			    // The boxed Double.Equals treats NaN as equal to NaN, so assigning NaN over NaN
			    // raises no event. It also treats 0.0 and -0.0 as equal, so switching between them
			    // is skipped and the stored sign stays as it was.
			    if (Equals(value, this.length))
			    {
				    return;
			    }

			    this.length = value;
			    this.RaisePropertyChangedEvent(StakeoutArcParameterMetadata.PropertyLength);
		    }
	    }

	    /// <summary>
	    /// Gets or sets <see cref="Radius"/> of this <see cref="IStakeoutArcParameter"/>.
	    /// </summary>
	    public double Radius
	    {
		    get { return this.radius; }
		    set
		    {
			    // The same rules as for Length apply. Setting NaN over NaN, or -0.0 over 0.0, is
			    // skipped without notification.
			    if (Equals(value, this.radius))
			    {
				    return;
			    }

			    this.radius = value;
			    this.RaisePropertyChangedEvent(StakeoutArcParameterMetadata.PropertyRadius);
		    }
	    }

	    #endregion

	    #region "methods"

	    /// <summary>
	    /// Determines whether the specified <see cref="IStakeoutArcParameter" />, is equal to this instance.
	    /// </summary>
	    /// <param name="other">
	    /// The object to compare with this instance.
	    /// </param>
	    /// <returns>
	    /// A System.Boolean value indicating whether the specified <see cref="IStakeoutArcParameter" />, 
	    /// is equal to this instance.
	    /// </returns>
	    public bool Equals(IStakeoutArcParameter other)
	    {
		    // The equality rules live in the metadata class, so they are shared with the model and
		    // any other IStakeoutArcParameter. A view model can therefore compare equal to the
		    // settings it wraps.
		    return StakeoutArcParameterMetadata.AreEqual(this, other);
	    }

	    #endregion

    }
}

using System;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
	/// <summary>
	/// View model class for the <see cref="StakeoutReferenceFeatureParameter" />.
	/// </summary>
	/// <example>
	/// <para>Sample showing how to access a <see cref="StakeoutReferenceFeatureParameterViewModel" />:</para>
    /// <code>
    /// StakeoutReferenceFeatureParameterViewModel viewModel = new StakeoutReferenceFeatureParameterViewModel(boxedObject);
    ///
    /// // Access the target model.
    /// StakeoutReferenceFeatureParameter boxedObject = (StakeoutReferenceFeatureParameter)viewModel.BoxedObject;
    /// </code>
	/// </example>
	[MetadataType(typeof(StakeoutReferenceFeatureParameterMetadata)), GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class StakeoutReferenceFeatureParameterViewModel : StakeoutPointParameterViewModel, IStakeoutReferenceFeatureParameter, IEquatable<IStakeoutReferenceFeatureParameter>
    {
	    #region "fields"

	    /// <summary>
	    /// The only state this class adds is the feature reference, which starts as null.
	    /// </summary>
	    private Alrinor.Sprout.Dom.Features.IFeature referenceFeature;

	    #endregion

	    #region "constructors"

	    /// <summary>
	    /// Initializes a new instance of the <see cref="StakeoutReferenceFeatureParameterViewModel" /> class.
	    /// </summary>
	    /// <param name="boxedObject">
	    /// The <see cref="StakeoutReferenceFeatureParameter" /> model.
	    /// </param>
	    /// <exception cref="System.ArgumentNullException">
	    /// Indicating that <paramref name="boxedObject" /> is <c>null</c>.
	    /// </exception>
	    public StakeoutReferenceFeatureParameterViewModel(StakeoutReferenceFeatureParameter boxedObject)
		    : this()
	    {
		    // A null model is rejected before anything is assigned.
		    if (boxedObject == null) throw new ArgumentNullException(nameof(boxedObject));

		    // BoxedObject is set after the chained constructor has run.
		    this.BoxedObject = boxedObject;
	    }

	    /// <summary>
	    /// Initializes a new instance of the <see cref="StakeoutReferenceFeatureParameterViewModel" /> class.
	    /// </summary>
	    protected StakeoutReferenceFeatureParameterViewModel()
	    {
	    }

	    #endregion

	    #region "properties"

	    /// <summary>
	    /// Gets or sets <see cref="ReferenceFeature"/> of this <see cref="IStakeoutReferenceFeatureParameter"/>.
	    /// </summary>
	    public Alrinor.Sprout.Dom.Features.IFeature ReferenceFeature
	    {
		    get { return this.referenceFeature; }
		    set
		    {
			    // For an interface type, == compares references. A different IFeature instance
			    // raises the event even if it describes the same feature, and null over null is
			    // skipped.
			    if (value == this.referenceFeature)
			    {
				    return;
			    }

			    this.referenceFeature = value;
			    this.RaisePropertyChangedEvent(StakeoutReferenceFeatureParameterMetadata.PropertyReferenceFeature);
		    }
	    }

	    #endregion

	    #region "methods"

	    /// <summary>
	    /// Determines whether the specified <see cref="IStakeoutReferenceFeatureParameter" />, is equal to this instance.
	    /// </summary>
	    /// <param name="other">
	    /// The object to compare with this instance.
	    /// </param>
	    /// <returns>
	    /// A System.Boolean value indicating whether the specified <see cref="IStakeoutReferenceFeatureParameter" />, 
	    /// is equal to this instance.
	    /// </returns>
	    public bool Equals(IStakeoutReferenceFeatureParameter other)
	    {
		    // Equality is decided by the metadata helper, not by the feature reference alone.
		    return StakeoutReferenceFeatureParameterMetadata.AreEqual(this, other);
	    }

	    #endregion

    }
}

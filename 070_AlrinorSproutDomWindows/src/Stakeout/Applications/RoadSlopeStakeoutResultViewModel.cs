using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    /// <summary>
    /// View model for <see cref="RoadSlopeStakeoutResult"/>
    /// Implements <see cref="IRoadSlopeStakeoutResult"/>.
    /// </summary>
    [MetadataType(typeof(RoadSlopeStakeoutResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class RoadSlopeStakeoutResultViewModel : RoadSlopmiviLorResultViewModel, IRoadSlopeStakeoutResult
    {
        private IPosition designPosition;

        /// <summary>
        /// Constructor that explicitly sets BoxedObject, which in turn sets all properties in viewmodel.
        /// </summary>
        public RoadSlopeStakeoutResultViewModel(RoadSlopeStakeoutResult boxedObject) : this()
        {
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");
            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Protected constructor, only called via inheritance within same assembly
        /// to create a new view model - Not for external usage!
        /// </summary>
        protected RoadSlopeStakeoutResultViewModel() : base()
        {

        }

        /// <summary>
        /// Design position
        /// </summary>
        public IPosition DesignPosition
        {
            get { return designPosition; }
            set
            {
                if (value != designPosition)
                {
                    designPosition = value;
                    RaisePropertyChangedEvent(nameof(DesignPosition));
                }
            }
        }
        
        /// <inheritdoc cref="RoadStakeoutResultMetadata.AreEqual"/>
        public bool Equals(IRoadStakeoutResult other) => RoadStakeoutResultMetadata.AreEqual(this, other);
        /// <inheritdoc cref="RoadSlopeStakeoutResultMetadata.AreEqual"/>
        public bool Equals(IRoadSlopeStakeoutResult other) => RoadSlopeStakeoutResultMetadata.AreEqual(this, other);
    }
}

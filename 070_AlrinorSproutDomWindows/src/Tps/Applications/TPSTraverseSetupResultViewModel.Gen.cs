using System;
using System.Linq;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Tps;
namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
    /// <summary>
    /// ViewModel associated with a ITPSTraverseSetupResult instance.
    /// </summary>
    [MetadataType(typeof(TPSTraverseSetupResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class TPSTraverseSetupResultViewModel : SproutDomainViewModel,
                                                   ITPSTraverseSetupResult
    {
        /// <summary>
        /// Creates an instance of a "TPSTraverseSetupResultViewModel" wrapping a "TPSTraverseSetupResult".
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        public TPSTraverseSetupResultViewModel(TPSTraverseSetupResult boxedObject) : this()
        {
            if ((object)boxedObject == null)
            {
                throw new ArgumentNullException((string)(nameof(boxedObject)));
            }
            base.BoxedObject = (IDomainObject)(object)boxedObject;
        }
        /// <summary>
        /// Parameterless constructor
        /// </summary>
        protected TPSTraverseSetupResultViewModel() : base()
        {
            ((TPSTraverseSetupResultViewModel)this).preliminaryAngleCorrection = Double.NaN;
            ((TPSTraverseSetupResultViewModel)this).preliminaryDeparture = Double.NaN;
            ((TPSTraverseSetupResultViewModel)this).preliminaryLatitude = Double.NaN;
        }
        private ITechnicalPoint adjustedPoint = (ITechnicalPoint)null;
        /// <summary>
        /// Gets/sets a value of type "ITechnicalPoint" indicating the adjusted point resulting from an initial measurement.
        /// </summary>
        public ITechnicalPoint AdjustedPoint
        {
            get
            {
                return ((TPSTraverseSetupResultViewModel)this).adjustedPoint;
            }
            set
            {
                if ((object)value == (object)((TPSTraverseSetupResultViewModel)this).adjustedPoint)
                {
                    return;
                }
                ((TPSTraverseSetupResultViewModel)this).adjustedPoint = value;
                base.RaisePropertyChangedEvent(nameof(AdjustedPoint));
            }
        }
        IPosition preliminaryPosition = (IPosition)null;
        /// <summary>
        /// Gets/sets a value of type "IPosition" containing the X, Y and Z coordinates of the PreliminaryPosition.
        /// </summary>
        public IPosition PreliminaryPosition
        {
            get
            {
                return ((TPSTraverseSetupResultViewModel)this).preliminaryPosition;
            }
            set
            {
                if (value == ((TPSTraverseSetupResultViewModel)this).preliminaryPosition)
                {
                    return;
                }
                ((TPSTraverseSetupResultViewModel)this).preliminaryPosition = value;
                base.RaisePropertyChangedEvent(nameof(PreliminaryPosition));
            }
        }
        private double preliminaryAngleCorrection = double.NaN;
        /// <summary>
        /// Gets/sets a value of type "Double" representing that correction to an instrument's horizontal angle reading due to the preliminary orientation setup.
        /// </summary>
        public double PreliminaryAngleCorrection
        {
            get
            {
                return ((TPSTraverseSetupResultViewModel)this).preliminaryAngleCorrection;
            }
            set
            {
                Alrinor.Sprout.Model.Constraints.DoubleWrapConstraint.Ensure(ref value, -6.283185307179586, 6.283185307179586);
                if (object.Equals((object)value, (object)((TPSTraverseSetupResultViewModel)this).preliminaryAngleCorrection))
                {
                    return;
                }
                ((TPSTraverseSetupResultViewModel)this).preliminaryAngleCorrection = value;
                base.RaisePropertyChangedEvent(nameof(PreliminaryAngleCorrection));
            }
        }
        private double preliminaryDeparture = double.NaN;
        /// <summary>
        /// Gets/sets a value of type "Double" representing the partial area (both positive and negative) of a station's triangle formed with the backsight or foresight of a measurement.
        /// </summary>
        public double PreliminaryDeparture
        {
            get
            {
                return ((TPSTraverseSetupResultViewModel)this).preliminaryDeparture;
            }
            set
            {
                if (object.Equals((object)value, (object)((TPSTraverseSetupResultViewModel)this).preliminaryDeparture))
                {
                    return;
                }
                ((TPSTraverseSetupResultViewModel)this).preliminaryDeparture = value;
                base.RaisePropertyChangedEvent(nameof(PreliminaryDeparture));
            }
        }
        private double preliminaryLatitude = double.NaN;
        /// <summary>
        /// Gets/sets a value of type "Double" representing the Pythagorean distance between the preliminary northing and easting offsets of a measurement and the station setup point.
        /// </summary>
        public double PreliminaryLatitude
        {
            get
            {
                return ((TPSTraverseSetupResultViewModel)this).preliminaryLatitude;
            }
            set
            {
                if (object.Equals((object)value, (object)((TPSTraverseSetupResultViewModel)this).preliminaryLatitude))
                {
                    return;
                }
                ((TPSTraverseSetupResultViewModel)this).preliminaryLatitude = value;
                base.RaisePropertyChangedEvent(nameof(PreliminaryLatitude));
            }
        }
        /// <summary>
        /// Determines whether an instance of "ITPSTraverseSetupResult" is equal to the current instance using type specific comparison.
        /// </summary>
        public bool Equals(ITPSTraverseSetupResult other)
        {
            return TPSTraverseSetupResultMetadata.AreEqual((ITPSTraverseSetupResult)this, (ITPSTraverseSetupResult)other);
        }
    }
}

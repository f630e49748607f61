using System.CodeDom.Compiler;
using System.Linq;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
    /// <summary>
    ///     Entity of type TPSTraverseResult
    /// </summary>
    [MetadataType(typeof(TPSTraverseResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class TPSTraverseResultViewModel : SproutDomainViewModel, ITPSTraverseResult, IMetadataProvider,
        System.IEquatable<ITPSTraverseResult>
    {
        #region Constructors

        /// <summary>
        ///     Constructor wrapping the given domain object
        /// </summary>
        public TPSTraverseResultViewModel(TPSTraverseResult boxedObject)
            : this()
        {
            if (boxedObject == null) throw new System.ArgumentNullException("boxedObject");

            BoxedObject = boxedObject;
        }

        /// <summary>
        ///     Constructor doing property initialisation
        /// </summary>
        protected TPSTraverseResultViewModel()
            : base()
        {
            // initialize properties
            lengthOfError = double.NaN;
            directionOfError = double.NaN;
            lengthError = double.NaN;
            crossError = double.NaN;
            eastError = double.NaN;
            northError = double.NaN;
            heightError = double.NaN;
            accuracy2D = double.NaN;
            accuracy1D = double.NaN;
            angularMisclosure = double.NaN;
            maxHeightCorrection = double.NaN;
            scaleFactor = double.NaN;
        }
        #endregion Constructors

        #region Persistent Properties

        double lengthOfError;

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Double
        /// </summary>
        public double LengthOfError
        {
            get { return this.lengthOfError; }
            set
            {
                if (object.Equals(value, this.lengthOfError)) return;
                this.lengthOfError = value;
                this.RaisePropertyChangedEvent("LengthOfError");
            }
        }

        double directionOfError;

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Double
        /// </summary>
        public double DirectionOfError
        {
            get { return this.directionOfError; }
            set
            {
                DoubleWrapConstraint.Ensure(ref value, 0.0, 2 * System.Math.PI);
                if (object.Equals(value, this.directionOfError)) return;
                this.directionOfError = value;
                this.RaisePropertyChangedEvent("DirectionOfError");
            }
        }

        double lengthError;

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Double
        /// </summary>
        public double LengthError
        {
            get { return this.lengthError; }
            set
            {
                if (object.Equals(value, this.lengthError)) return;
                this.lengthError = value;
                this.RaisePropertyChangedEvent("LengthError");
            }
        }

        double crossError;

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Double
        /// </summary>
        public double CrossError
        {
            get { return this.crossError; }
            set
            {
                if (object.Equals(value, this.crossError)) return;
                this.crossError = value;
                this.RaisePropertyChangedEvent("CrossError");
            }
        }

        double eastError;

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Double
        /// </summary>
        public double EastError
        {
            get { return this.eastError; }
            set
            {
                if (object.Equals(value, this.eastError)) return;
                this.eastError = value;
                this.RaisePropertyChangedEvent("EastError");
            }
        }

        double northError;

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Double
        /// </summary>
        public double NorthError
        {
            get { return this.northError; }
            set
            {
                if (object.Equals(value, this.northError)) return;
                this.northError = value;
                this.RaisePropertyChangedEvent("NorthError");
            }
        }

        double heightError;

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Double
        /// </summary>
        public double HeightError
        {
            get { return this.heightError; }
            set
            {
                if (object.Equals(value, this.heightError)) return;
                this.heightError = value;
                this.RaisePropertyChangedEvent("HeightError");
            }
        }

        double accuracy2D;

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Double
        /// </summary>
        public double Accuracy2D
        {
            get { return this.accuracy2D; }
            set
            {
                if (object.Equals(value, this.accuracy2D)) return;
                this.accuracy2D = value;
                this.RaisePropertyChangedEvent("Accuracy2D");
            }
        }

        double accuracy1D;

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Double
        /// </summary>
        public double Accuracy1D
        {
            get { return this.accuracy1D; }
            set
            {
                if (object.Equals(value, this.accuracy1D)) return;
                this.accuracy1D = value;
                this.RaisePropertyChangedEvent("Accuracy1D");
            }
        }

        double angularMisclosure;

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Double
        /// </summary>
        public double AngularMisclosure
        {
            get { return this.angularMisclosure; }
            set
            {
                DoubleWrapConstraint.Ensure(ref value, -2 * System.Math.PI, 2 * System.Math.PI);
                if (object.Equals(value, this.angularMisclosure)) return;
                this.angularMisclosure = value;
                this.RaisePropertyChangedEvent("AngularMisclosure");
            }
        }

        double maxHeightCorrection;

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Double
        /// </summary>
        public double MaxHeightCorrection
        {
            get { return this.maxHeightCorrection; }
            set
            {
                if (object.Equals(value, this.maxHeightCorrection)) return;
                this.maxHeightCorrection = value;
                this.RaisePropertyChangedEvent("MaxHeightCorrection");
            }
        }

        double scaleFactor;

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Double
        /// </summary>
        public double ScaleFactor
        {
            get { return this.scaleFactor; }
            set
            {
                if (object.Equals(value, this.scaleFactor)) return;
                this.scaleFactor = value;
                this.RaisePropertyChangedEvent("ScaleFactor");
            }
        }

        IHelmert2D transformation;

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Object
        /// </summary>
        public IHelmert2D Transformation
        {
            get { return this.transformation; }
            set
            {
                if (value == this.transformation) return;
                this.transformation = value;
                this.RaisePropertyChangedEvent("Transformation");
            }
        }

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Object
        /// </summary>
        public string FirstControlPointId
        {
            get
            {
                if (ControlPointPairs == null) return null;
                if (!ControlPointPairs.Any()) return null;

                var cpPair = ControlPointPairs.FirstOrDefault();
                if (cpPair == null) return null;
                if (cpPair.DestinationPoint == null) return null;
                return cpPair.DestinationPoint.PointId;
            }
        }

        /// <summary>
        ///     Metadata: default value not set as it's unknown, type: Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult, dataType:
        ///     Object
        /// </summary>
        public string LastControlPointId
        {
            get
            {
                if (ControlPointPairs == null) return null;
                if (!ControlPointPairs.Any()) return null;

                var cpPair = ControlPointPairs.LastOrDefault();
                if (cpPair == null) return null;
                if (cpPair.DestinationPoint == null) return null;
                return cpPair.DestinationPoint.PointId;
            }
        }

        System.Collections.Generic.List<IControlPointPair> controlPointPairs;

        /// <summary>
        ///     Calculated
        /// </summary>
        public System.Collections.Generic.List<IControlPointPair> ControlPointPairs
        {
            get { return this.controlPointPairs; }
            set
            {
                if (object.Equals(value, this.controlPointPairs)) return;
                this.controlPointPairs = value;
                this.RaisePropertyChangedEvent("ControlPointPairs");
                this.RaisePropertyChangedEvent("FirstControlPointId");
                this.RaisePropertyChangedEvent("LastControlPointId");
            }
        }

        public bool Equals(ITPSTraverseResult other)
        {
            return TPSTraverseResultMetadata.AreEqual(this, other);
        }
        #endregion Persistent Properties
    }
}

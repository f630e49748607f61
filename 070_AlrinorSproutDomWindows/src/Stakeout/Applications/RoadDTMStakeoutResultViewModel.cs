using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Strings = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto;

namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadDTMStakeoutResultMetadata))]
    public class RoadDTMStakeoutResultViewModel : RoadDTMSurveyResultViewModel, IRoadDTMStakeoutResult, IRoadStakeoutResult, IRoadSurveyResult, IPointSurveyResult, IStakeoutResult, IMetadataProvider, IEquatable<IStakeoutResult>, IEquatable<IPointSurveyResult>, IEquatable<IRoadSurveyResult>, IEquatable<IRoadStakeoutResult>, IRoadDTMSurveyResult, IEquatable<IRoadDTMSurveyResult>, IEquatable<IRoadDTMStakeoutResult>
    {
        private IPosition designPosition;
        private double deltaNorthing;
        private double deltaEasting;
        private double deltaHeight;
        private double slopeDistance;
        private double verticalDistance;
        private double horizontalDistance;
        private double azimuth;

        public RoadDTMStakeoutResultViewModel(RoadDTMStakeoutResult boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(Strings.qZdWvqGMnV(146));
            }
            base.BoxedObject = (IDomainObject)boxedObject;
        }

        protected RoadDTMStakeoutResultViewModel()
        {
            deltaNorthing = double.NaN;
            deltaEasting = double.NaN;
            deltaHeight = double.NaN;
            slopeDistance = double.NaN;
            verticalDistance = double.NaN;
            horizontalDistance = double.NaN;
            azimuth = double.NaN;
        }

        public IPosition DesignPosition
        {
            get
            {
                return this.designPosition;
            }
            set
            {
                if (value == designPosition)
                {
                    return;
                }
                designPosition = value;
                this.RaisePropertyChangedEvent(Strings.qZdWvqGMnV(11754));
            }
        }

        public double DeltaNorthing
        {
            get
            {
                return deltaNorthing;
            }
            set
            {
                if (Object.Equals(value, deltaNorthing))
                {
                    return;
                }
                deltaNorthing = value;
                base.RaisePropertyChangedEvent(Strings.qZdWvqGMnV(8990));
            }
        }

        public double DeltaEasting
        {
            get
            {
                return deltaEasting;
            }
            set
            {
                if (Object.Equals(value, deltaEasting))
                {
                    return;
                }
                deltaEasting = value;
                base.RaisePropertyChangedEvent(Strings.qZdWvqGMnV(8962));
            }
        }

        public double DeltaHeight
        {
            get
            {
                return deltaHeight;
            }
            set
            {
                if (Object.Equals(value, deltaHeight))
                {
                    return;
                }
                deltaHeight = value;
                base.RaisePropertyChangedEvent(Strings.qZdWvqGMnV(9020));
            }
        }

        public double SlopeDistance
        {
            get
            {
                return slopeDistance;
            }
            set
            {
                if (Object.Equals(value, slopeDistance))
                {
                    return;
                }
                slopeDistance = value;
                this.RaisePropertyChangedEvent(Strings.qZdWvqGMnV(2926));
            }
        }

        public double VerticalDistance
        {
            get
            {
                return verticalDistance;
            }
            set
            {
                if (Object.Equals(value, verticalDistance))
                {
                    return;
                }
                verticalDistance = value;
                this.RaisePropertyChangedEvent(Strings.qZdWvqGMnV(6034));
            }
        }

        public double HorizontalDistance
        {
            get
            {
                return horizontalDistance;
            }
            set
            {
                if (Object.Equals(value, horizontalDistance))
                {
                    return;
                }
                horizontalDistance = value;
                this.RaisePropertyChangedEvent(Strings.qZdWvqGMnV(2956));
            }
        }

        public double Azimuth
        {
            get
            {
                return azimuth;
            }
            set
            {
                if (Object.Equals(value, azimuth))
                {
                    return;
                }
                azimuth = value;
                this.RaisePropertyChangedEvent(Strings.qZdWvqGMnV(2878));
            }
        }

        public bool Equals(IRoadStakeoutResult other)
        {
            return RoadStakeoutResultMetadata.AreEqual(this, other);
        }

        public bool Equals(IRoadDTMStakeoutResult other)
        {
            return RoadDTMStakeoutResultMetadata.AreEqual(this, other);
        }
    }
}

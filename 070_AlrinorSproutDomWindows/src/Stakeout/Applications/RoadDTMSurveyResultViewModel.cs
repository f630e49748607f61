using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Strings = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto;

namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadDTMSurveyResultMetadata))]
    public class RoadDTMSurveyResultViewModel : RoadSurveyResultViewModel, IRoadDTMSurveyResult, IRoadSurveyResult, IPointSurveyResult, IStakeoutResult, IMetadataProvider, IEquatable<IStakeoutResult>, IEquatable<IPointSurveyResult>, IEquatable<IRoadSurveyResult>, IEquatable<IRoadDTMSurveyResult>
    {
        private double dTMHeight;
        private double deltaHeightDTM;
        private double flowRatio;
        private double flowDirection;

        public RoadDTMSurveyResultViewModel(RoadDTMSurveyResult boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(Strings.qZdWvqGMnV(146));
            }
            base.BoxedObject = (IDomainObject)boxedObject;
        }

        protected RoadDTMSurveyResultViewModel()
        {
            dTMHeight = double.NaN;
            deltaHeightDTM = double.NaN;
            flowRatio = double.NaN;
            flowDirection = double.NaN;
        }

        public double DTMHeight
        {
            get
            {
                return dTMHeight;
            }
            set
            {
                if (Object.Equals(value, dTMHeight))
                {
                    return;
                }
                dTMHeight = value;
                this.RaisePropertyChangedEvent(Strings.qZdWvqGMnV(12896));
            }
        }

        public double DeltaHeightDTM
        {
            get
            {
                return deltaHeightDTM;
            }
            set
            {
                if (object.Equals(value, deltaHeightDTM))
                {
                    return;
                }
                deltaHeightDTM = value;
                this.RaisePropertyChangedEvent(Strings.qZdWvqGMnV(12918));
            }
        }

        public double FlowRatio
        {
            get
            {
                return flowRatio;
            }
            set
            {
                if (object.Equals(value, flowRatio))
                {
                    return;
                }
                flowRatio = value;
                this.RaisePropertyChangedEvent(Strings.qZdWvqGMnV(12950));
            }
        }

        public double FlowDirection
        {
            get
            {
                return flowDirection;
            }
            set
            {
                if (Object.Equals(value, flowDirection))
                {
                    return;
                }
                flowDirection = value;
                this.RaisePropertyChangedEvent(Strings.qZdWvqGMnV(12972));
            }
        }

        public bool Equals(IRoadDTMSurveyResult other)
        {
            return RoadDTMSurveyResultMetadata.AreEqual(this, other);
        }
    }
}

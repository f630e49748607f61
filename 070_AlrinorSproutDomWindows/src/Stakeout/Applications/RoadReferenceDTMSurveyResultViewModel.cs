using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Strings = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto;

namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadReferenceDTMSurveyResultMetadata))]
    public class RoadReferenceDTMSurveyResultViewModel : SproutDomainViewModel, IRoadReferenceDTMSurveyResult, IMetadataProvider, IEquatable<IRoadReferenceDTMSurveyResult>
    {
        private string name;
        private double dTMHeight;
        private double deltaHeightDTM;
        private double flowRatio;
        private double flowDirection;

        public RoadReferenceDTMSurveyResultViewModel(RoadReferenceDTMSurveyResult boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(Strings.qZdWvqGMnV(146));
            }
            base.BoxedObject = boxedObject;
        }

        protected RoadReferenceDTMSurveyResultViewModel()
        {
            dTMHeight = double.NaN;
            deltaHeightDTM = double.NaN;
            flowRatio = double.NaN;
            flowDirection = double.NaN;
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (object.Equals(value, name))
                {
                    return;
                }
                name = value;
                base.RaisePropertyChangedEvent(Strings.qZdWvqGMnV(734));
            }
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
                if (Object.Equals(value, deltaHeightDTM))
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

        public bool Equals(IRoadReferenceDTMSurveyResult other)
        {
            return RoadReferenceDTMSurveyResultMetadata.AreEqual(this, other);
        }
    }
}

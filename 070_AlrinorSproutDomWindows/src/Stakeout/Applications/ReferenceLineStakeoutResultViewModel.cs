namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.CodeDom.Compiler;
    using System.Windows;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ReferenceLineStakeoutResultMetadata))]
    public class ReferenceLineStakeoutResultViewModel : ReferenceLinmiviLorResultViewModel, IReferenceLineStakeoutResult, IReferenceLinmiviLorResult, IPointStakeoutResult, IPointSurveyResult, IStakeoutResult, IMetadataProvider, IEquatable<IReferenceLineStakeoutResult>, IEquatable<IPointSurveyResult>, IEquatable<IPointStakeoutResult>, IEquatable<IReferenceLinmiviLorResult>, IEquatable<IStakeoutResult>
    {
        private double designOffsetAcross;
        private double designOffsetAlongStart;
        private double designOffsetAlongEnd;
        private double designOffsetHeight;
        private string designPointHorizontalType;
        private string designPointVerticalType;

        public ReferenceLineStakeoutResultViewModel(ReferenceLineStakeoutResult boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }
            base.BoxedObject = boxedObject;
        }

        protected ReferenceLineStakeoutResultViewModel()
        {
            this.designOffsetAcross = double.NaN;
            this.designOffsetAlongStart = double.NaN;
            this.designOffsetAlongEnd = double.NaN;
            this.designOffsetHeight = double.NaN;
        }

        public double DesignOffsetAcross
        {
            get => 
                this.designOffsetAcross;
            set
            {
                if (!object.Equals(value, this.designOffsetAcross))
                {
                    this.designOffsetAcross = value;
                    this.RaisePropertyChangedEvent("DesignOffsetAcross");
                }
            }
        }

        public double DesignOffsetAlongStart
        {
            get => 
                this.designOffsetAlongStart;
            set
            {
                if (!object.Equals(value, this.designOffsetAlongStart))
                {
                    this.designOffsetAlongStart = value;
                    this.RaisePropertyChangedEvent("DesignOffsetAlongStart");
                }
            }
        }

        public double DesignOffsetAlongEnd
        {
            get => 
                this.designOffsetAlongEnd;
            set
            {
                if (!object.Equals(value, this.designOffsetAlongEnd))
                {
                    this.designOffsetAlongEnd = value;
                    this.RaisePropertyChangedEvent("DesignOffsetAlongEnd");
                }
            }
        }

        public double DesignOffsetHeight
        {
            get => 
                this.designOffsetHeight;
            set
            {
                if (!object.Equals(value, this.designOffsetHeight))
                {
                    this.designOffsetHeight = value;
                    this.RaisePropertyChangedEvent("DesignOffsetHeight");
                }
            }
        }

        public string DesignPointHorizontalType
        {
            get => 
                this.designPointHorizontalType;
            set
            {
                if (!object.Equals(value, this.designPointHorizontalType))
                {
                    this.designPointHorizontalType = value;
                    this.RaisePropertyChangedEvent("DesignPointHorizontalType");
                }
            }
        }

        public string DesignPointVerticalType
        {
            get => 
                this.designPointVerticalType;
            set
            {
                if (!object.Equals(value, this.designPointVerticalType))
                {
                    this.designPointVerticalType = value;
                    this.RaisePropertyChangedEvent("DesignPointVerticalType");
                }
            }
        }

        public bool Equals(IReferenceLineStakeoutResult other) => 
            ReferenceLineStakeoutResultMetadata.AreEqual(this, other);
    }
}

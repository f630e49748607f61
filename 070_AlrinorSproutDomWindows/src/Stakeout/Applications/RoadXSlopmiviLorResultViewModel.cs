using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    /// <summary>
    /// The generated representation of the <see cref="RoadXSlopmiviLorResult" />.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadXSlopmiviLorResultMetadata))]
    public class RoadXSlopmiviLorResultViewModel
        : RoadSurveyResultViewModel
        , IRoadXSlopmiviLorResult
        
    
    {
        private double deltaHeightLeftStringline;
        private double deltaHeightRightStringline;
        private double deltaHeightReferenceStringline;
        private double deltaHeightSurfaceGrade;
        private double offsetLeftStringline;
        private double offsetRightStringline;
        private double offsetSurfaceGrade;
        private double offsetReferenceStringline;
        private double perpendicularOffset;
        private double surfaceGradeRatio;
        private double surfaceGradeWidth;
        private string surfaceGradeTask;
        private string referenceStringlineName;
        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadXSlopmiviLorResultViewModel" /> class.
        /// </summary>
        public RoadXSlopmiviLorResultViewModel(RoadXSlopmiviLorResult boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RoadXSlopmiviLorResultViewModel" /> class with unset values.
        /// </summary>
        protected RoadXSlopmiviLorResultViewModel ()
        {
            this.deltaHeightLeftStringline = Double.NaN;
            this.deltaHeightRightStringline = Double.NaN;
            this.deltaHeightReferenceStringline = Double.NaN;
            this.deltaHeightSurfaceGrade = Double.NaN;
            this.offsetLeftStringline = Double.NaN;
            this.offsetRightStringline = Double.NaN;
            this.offsetSurfaceGrade = Double.NaN;
            this.offsetReferenceStringline = Double.NaN;
            this.perpendicularOffset = Double.NaN;
            this.surfaceGradeRatio = Double.NaN;
            this.surfaceGradeWidth = Double.NaN;
        }
        #endregion


        #region IRoadXSlopmiviLorResult properties
        /// <summary>
        /// Gets and sets the value of RoadXSlopmiviLorResult.DeltaHeightLeftStringline.
        /// </summary>
        public double DeltaHeightLeftStringline
        {
            get { return this.deltaHeightLeftStringline; }
            set
            {
                if (Object.Equals(value, this.deltaHeightLeftStringline))
                {
                    return;
                }

                this.deltaHeightLeftStringline = value;
                this.RaisePropertyChangedEvent("DeltaHeightLeftStringline");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopmiviLorResult.DeltaHeightRightStringline.
        /// </summary>
        public double DeltaHeightRightStringline
        {
            get { return this.deltaHeightRightStringline; }
            set
            {
                if (Object.Equals(value, this.deltaHeightRightStringline))
                {
                    return;
                }

                this.deltaHeightRightStringline = value;
                this.RaisePropertyChangedEvent("DeltaHeightRightStringline");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopmiviLorResult.DeltaHeightReferenceStringline.
        /// </summary>
        public double DeltaHeightReferenceStringline
        {
            get { return this.deltaHeightReferenceStringline; }
            set
            {
                if (Object.Equals(value, this.deltaHeightReferenceStringline))
                {
                    return;
                }

                this.deltaHeightReferenceStringline = value;
                RaisePropertyChangedEvent("DeltaHeightReferenceStringline");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopmiviLorResult.DeltaHeightSurfaceGrade.
        /// </summary>
        public double DeltaHeightSurfaceGrade
        {
            get { return this.deltaHeightSurfaceGrade; }
            set
            {
                if (Object.Equals(value, this.deltaHeightSurfaceGrade))
                {
                    return;
                }

                this.deltaHeightSurfaceGrade = value;
                this.RaisePropertyChangedEvent("DeltaHeightSurfaceGrade");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopmiviLorResult.OffsetLeftStringline.
        /// </summary>
        public double OffsetLeftStringline
        {
            get { return this.offsetLeftStringline; }
            set
            {
                if (Object.Equals(value, this.offsetLeftStringline))
                {
                    return;
                }

                this.offsetLeftStringline = value;
                RaisePropertyChangedEvent("OffsetLeftStringline");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopmiviLorResult.OffsetRightStringline.
        /// </summary>
        public double OffsetRightStringline
        {
            get { return this.offsetRightStringline; }
            set
            {
                if (Object.Equals(value, this.offsetRightStringline))
                {
                    return;
                }

                this.offsetRightStringline = value;
                this.RaisePropertyChangedEvent("OffsetRightStringline");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopmiviLorResult.OffsetSurfaceGrade.
        /// </summary>
        public double OffsetSurfaceGrade
        {
            get { return this.offsetSurfaceGrade; }
            set
            {
                if (Object.Equals(value, this.offsetSurfaceGrade))
                {
                    return;
                }

                this.offsetSurfaceGrade = value;
                this.RaisePropertyChangedEvent("OffsetSurfaceGrade");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopmiviLorResult.OffsetReferenceStringline.
        /// </summary>
        public double OffsetReferenceStringline
        {
            get { return this.offsetReferenceStringline; }
            set
            {
                if (Object.Equals(value, this.offsetReferenceStringline))
                {
                    return;
                }

                this.offsetReferenceStringline = value;
                this.RaisePropertyChangedEvent("OffsetReferenceStringline");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopmiviLorResult.PerpendicularOffset.
        /// </summary>
        public double PerpendicularOffset
        {
            get { return this.perpendicularOffset; }
            set
            {
                if (Object.Equals(value, this.perpendicularOffset))
                {
                    return;
                }

                this.perpendicularOffset = value;
                this.RaisePropertyChangedEvent("PerpendicularOffset");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopmiviLorResult.SurfaceGradeRatio.
        /// </summary>
        public double SurfaceGradeRatio
        {
            get { return this.surfaceGradeRatio; }
            set
            {
                if (Object.Equals(value, this.surfaceGradeRatio))
                {
                    return;
                }

                this.surfaceGradeRatio = value;
                RaisePropertyChangedEvent("SurfaceGradeRatio");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopmiviLorResult.SurfaceGradeWidth.
        /// </summary>
        public double SurfaceGradeWidth
        {
            get { return this.surfaceGradeWidth; }
            set
            {
                if (Object.Equals(value, this.surfaceGradeWidth))
                {
                    return;
                }

                this.surfaceGradeWidth = value;
                this.RaisePropertyChangedEvent("SurfaceGradeWidth");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopmiviLorResult.SurfaceGradeTask.
        /// </summary>
        public string SurfaceGradeTask
        {
            get { return this.surfaceGradeTask; }
            set
            {
                if (Object.Equals(value, this.surfaceGradeTask))
                {
                    return;
                }

                this.surfaceGradeTask = value;
                this.RaisePropertyChangedEvent("SurfaceGradeTask");
            }
        }

        /// <summary>
        /// Gets and sets the value of RoadXSlopmiviLorResult.ReferenceStringlineName.
        /// </summary>
        public string ReferenceStringlineName
        {
            get { return this.referenceStringlineName; }
            set
            {
                if (Object.Equals(value, this.referenceStringlineName))
                {
                    return;
                }

                this.referenceStringlineName = value;
                this.RaisePropertyChangedEvent("ReferenceStringlineName");
            }
        }
        #endregion

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        public bool Equals(IRoadXSlopmiviLorResult other)
        {
            return RoadXSlopmiviLorResultMetadata.AreEqual(this, other);
        }
    }
}

using System;

using System.CodeDom.Compiler;
using System.Windows;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Dom.Stakeout.Applications;

namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataType(typeof(Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResultMetadata))]
    public class RoadLayerSurveyResultViewModel : Alrinor.Sprout.Dom.Windows.Stakeout.Applications.RoadSurveyResultViewModel, Alrinor.Sprout.Dom.Stakeout.Applications.IRoadLayerSurveyResult
    {
        /// <summary>
        /// Instantiates the view model for <see cref="T:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResult"/>
        /// </summary>
        /// <param name="boxedObject">object to attach to view model</param>
        public RoadLayerSurveyResultViewModel(Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResult boxedObject)
            : this()
        {
            if (boxedObject == null)
            { throw new System.ArgumentNullException("boxedObject"); }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Instantiates the view model for <see cref="T:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResult"/>
        /// </summary>
        protected RoadLayerSurveyResultViewModel()
            : base()
        {
        }

        private double deltaHeightLeftStringline = double.NaN;
        private double deltaHeightRightStringline = double.NaN;
        private double deltaHeightLayer = double.NaN;

        private double offsetLeftStringline = double.NaN;
        private double offsetRightStringline = double.NaN;
        private double offsetLayer = double.NaN;
        private double perpendicularOffset = double.NaN;
        private double surfaceGradeRatio = double.NaN;

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResult.DeltaHeightLeftStringline"/>
        /// </summary>
        public double DeltaHeightLeftStringline
        {
            get
            {
                return this.deltaHeightLeftStringline;
            }
            set
            {
                if (!object.Equals(value, this.deltaHeightLeftStringline))
                {
                    this.deltaHeightLeftStringline = value;

                    this.RaisePropertyChangedEvent("DeltaHeightLeftStringline");
                }
            }
        }

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResult.DeltaHeightRightStringline"/>
        /// </summary>
        public double DeltaHeightRightStringline
        {
            get
            {
                return this.deltaHeightRightStringline;
            }
            set
            {
                if (!object.Equals(value, this.deltaHeightRightStringline))
                {
                    this.deltaHeightRightStringline = value;

                    this.RaisePropertyChangedEvent("DeltaHeightRightStringline");
                }
            }
        }

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResult.DeltaHeightLayer"/>
        /// </summary>
        public double DeltaHeightLayer
        {
            get
            {
                return this.deltaHeightLayer;
            }
            set
            {
                if (!object.Equals(value, this.deltaHeightLayer))
                {
                    this.deltaHeightLayer = value;

                    this.RaisePropertyChangedEvent("DeltaHeightLayer");
                }
            }
        }

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResult.OffsetLeftStringline"/>
        /// </summary>
        public double OffsetLeftStringline
        {
            get
            {
                return this.offsetLeftStringline;
            }
            set
            {
                if (!object.Equals(value, this.offsetLeftStringline))
                {
                    this.offsetLeftStringline = value;

                    this.RaisePropertyChangedEvent("OffsetLeftStringline");
                }
            }
        }

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResult.OffsetRightStringline"/>
        /// </summary>
        public double OffsetRightStringline
        {
            get
            {
                return this.offsetRightStringline;
            }
            set
            {
                if (!object.Equals(value, this.offsetRightStringline))
                {
                    this.offsetRightStringline = value;

                    this.RaisePropertyChangedEvent("OffsetRightStringline");
                }
            }
        }

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResult.OffsetLayer"/>
        /// </summary>
        public double OffsetLayer
        {
            get
            {
                return this.offsetLayer;
            }
            set
            {
                if (!object.Equals(value, this.offsetLayer))
                {
                    this.offsetLayer = value;

                    this.RaisePropertyChangedEvent("OffsetLayer");
                }
            }
        }

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResult.PerpendicularOffset"/>
        /// </summary>
        public double PerpendicularOffset
        {
            get
            {
                return this.perpendicularOffset;
            }
            set
            {
                if (!object.Equals(value, this.perpendicularOffset))
                {
                    this.perpendicularOffset = value;

                    this.RaisePropertyChangedEvent("PerpendicularOffset");
                }
            }
        }

        /// <summary>
        /// read write accessor for property <see cref="P:Alrinor.Sprout.Dom.Stakeout.Applications.RoadLayerSurveyResult.SurfaceGradeRatio"/>
        /// </summary>
        public double SurfaceGradeRatio
        {
            get
            {
                return this.surfaceGradeRatio;
            }
            set
            {
                if (!object.Equals(value, this.surfaceGradeRatio))
                {
                    this.surfaceGradeRatio = value;

                    this.RaisePropertyChangedEvent("SurfaceGradeRatio");
                }
            }
        }
        #region IRoadLayerSurveyResult implementation

        /// <summary>
        /// Define whether this IStakeoutResult is equal to the given IStakeoutResult
        /// </summary>
        public bool Equals(Alrinor.Sprout.Dom.Stakeout.Applications.IRoadLayerSurveyResult other)
        {
            return RoadLayerSurveyResultMetadata.AreEqual(this, other);
        }

        #endregion
    }
}

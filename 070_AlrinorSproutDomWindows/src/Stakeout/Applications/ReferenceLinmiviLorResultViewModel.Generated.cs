namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    
    #region class ReferenceLinmiviLorResultViewModel
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(ReferenceLinmiviLorResultMetadata))]
    public class ReferenceLinmiviLorResultViewModel: PointStakeoutResultViewModel, Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLinmiviLorResult        
    {
        #region Fields

        #region Field offset

        /// <summary>
        /// offset field for property <see cref="Offset" />.
        /// </summary>
        private double offset;
        #endregion

        #region Field horizontalDistanceStartPoint

        /// <summary>
        /// horizontalDistanceStartPoint field for property <see cref="HorizontalDistanceStartPoint" />.
        /// </summary>
        private double horizontalDistanceStartPoint;
        #endregion

        #region Field horizontalDistanceEndPoint

        /// <summary>
        /// horizontalDistanceEndPoint field for property <see cref="HorizontalDistanceEndPoint" />.
        /// </summary>
        private double horizontalDistanceEndPoint;
        #endregion

        #region Field slopeRatio

        /// <summary>
        /// slopeRatio field for property <see cref="SlopeRatio" />.
        /// </summary>
        private double slopeRatio;
        #endregion

        #region Field slopeRatioDesign

        /// <summary>
        /// slopeRatioDesign field for property <see cref="SlopeRatioDesign" />.
        /// </summary>
        private double slopeRatioDesign;
        #endregion

        #region Field horizontalOffsetHinge

        /// <summary>
        /// horizontalOffsetHinge field for property <see cref="HorizontalOffsetHinge" />.
        /// </summary>
        private double horizontalOffsetHinge;
        #endregion

        #region Field verticalOffsetHinge

        /// <summary>
        /// verticalOffsetHinge field for property <see cref="VerticalOffsetHinge" />.
        /// </summary>
        private double verticalOffsetHinge;
        #endregion

        #region Field slopeDistanceHinge

        /// <summary>
        /// slopeDistanceHinge field for property <see cref="SlopeDistanceHinge" />.
        /// </summary>
        private double slopeDistanceHinge;
        #endregion

        #region Field horizontalDistanceHinge

        /// <summary>
        /// horizontalDistanceHinge field for property <see cref="HorizontalDistanceHinge" />.
        /// </summary>
        private double horizontalDistanceHinge;
        #endregion

        #region Field heightDifferenceHinge

        /// <summary>
        /// heightDifferenceHinge field for property <see cref="HeightDifferenceHinge" />.
        /// </summary>
        private double heightDifferenceHinge;
        #endregion

        #region Field heightDifferenceSlope

        /// <summary>
        /// heightDifferenceSlope field for property <see cref="HeightDifferenceSlope" />.
        /// </summary>
        private double heightDifferenceSlope;
        #endregion

        #region Field horizontalDistancePerpendicular

        /// <summary>
        /// horizontalDistancePerpendicular field for property <see cref="HorizontalDistancePerpendicular" />.
        /// </summary>
        private double horizontalDistancePerpendicular;
        #endregion

        #region Field heightDifferenceStart

        /// <summary>
        /// heightDifferenceStart field for property <see cref="HeightDifferenceStart" />.
        /// </summary>
        private double heightDifferenceStart;
        #endregion

        #region Field heightDifferencePerpendicular

        /// <summary>
        /// heightDifferencePerpendicular field for property <see cref="HeightDifferencePerpendicular" />.
        /// </summary>
        private double heightDifferencePerpendicular;
        #endregion

        #region Field deltaChainage

        /// <summary>
        /// deltaChainage field for property <see cref="DeltaChainage" />.
        /// </summary>
        private double deltaChainage;
        #endregion

        #region Field basePoint

        /// <summary>
        /// basePoint field for property <see cref="BasePoint" />.
        /// </summary>
        private Alrinor.Sprout.Dom.IPosition basePoint;
        #endregion

        #region Field segmentId

        /// <summary>
        /// segmentId field for property <see cref="SegmentId" />.
        /// </summary>
        private int segmentId;
        #endregion

        #region Field lineReversed

        /// <summary>
        /// lineReversed field for property <see cref="LineReversed" />.
        /// </summary>
        private bool lineReversed;
        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the View Model <b>ReferenceLinmiviLorResultViewModel</b> with the boxed object.
        /// </summary>
        /// <param name = "boxedObject">Domain object to be boxed.</param>
        public ReferenceLinmiviLorResultViewModel(Alrinor.Sprout.Dom.Stakeout.Applications.ReferenceLinmiviLorResult boxedObject)
            : this()
        {
            BoxedObject = boxedObject ?? throw new ArgumentNullException(nameof(boxedObject));
        }

        /// <summary>
        /// Initializes a new instance of the View Model <b>ReferenceLinmiviLorResultViewModel</b> with default values.
        /// </summary>        
        protected ReferenceLinmiviLorResultViewModel()
        {
            offset = double.NaN;
            horizontalDistanceStartPoint = double.NaN;
            horizontalDistanceEndPoint = double.NaN;
            slopeRatio = double.NaN;
            slopeRatioDesign = double.NaN;
            horizontalOffsetHinge = double.NaN;
            verticalOffsetHinge = double.NaN;
            slopeDistanceHinge = double.NaN;
            horizontalDistanceHinge = double.NaN;
            heightDifferenceHinge = double.NaN;
            heightDifferenceSlope = double.NaN;
            horizontalDistancePerpendicular = double.NaN;
            heightDifferenceStart = double.NaN;
            heightDifferencePerpendicular = double.NaN;
            deltaChainage = double.NaN;
            segmentId = -1; 
        }
        #endregion

        #region Properties
        #region Property Offset
        /// <summary>
        /// Gets or sets the value of the property [Offset].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [Offset].</value>
        public double Offset 
        { 
            get
            {
                return offset;
            }

            set
            {
                if(!Equals(value, offset))
                {
                    offset = value;
                    RaisePropertyChangedEvent("Offset");
                }
            }
        }
        #endregion

        #region Property HorizontalDistanceStartPoint
        /// <summary>
        /// Gets or sets the value of the property [HorizontalDistanceStartPoint].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [HorizontalDistanceStartPoint].</value>
        public double HorizontalDistanceStartPoint 
        { 
            get
            {
                return horizontalDistanceStartPoint;
            }

            set
            {
                if(!Equals(value, horizontalDistanceStartPoint))
                {
                    horizontalDistanceStartPoint = value;
                    RaisePropertyChangedEvent("HorizontalDistanceStartPoint");
                }
            }
        }
        #endregion

        #region Property HorizontalDistanceEndPoint
        /// <summary>
        /// Gets or sets the value of the property [HorizontalDistanceEndPoint].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [HorizontalDistanceEndPoint].</value>
        public double HorizontalDistanceEndPoint 
        { 
            get
            {
                return horizontalDistanceEndPoint;
            }

            set
            {
                if(!Equals(value, horizontalDistanceEndPoint))
                {
                    horizontalDistanceEndPoint = value;
                    RaisePropertyChangedEvent("HorizontalDistanceEndPoint");
                }
            }
        }
        #endregion

        #region Property SlopeRatio
        /// <summary>
        /// Gets or sets the value of the property [SlopeRatio].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [SlopeRatio].</value>
        public double SlopeRatio 
        { 
            get
            {
                return slopeRatio;
            }

            set
            {
                if(!Equals(value, slopeRatio))
                {
                    slopeRatio = value;
                    RaisePropertyChangedEvent("SlopeRatio");
                }
            }
        }
        #endregion

        #region Property SlopeRatioDesign
        /// <summary>
        /// Gets or sets the value of the property [SlopeRatioDesign].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [SlopeRatioDesign].</value>
        public double SlopeRatioDesign 
        { 
            get
            {
                return slopeRatioDesign;
            }

            set
            {
                if(!Equals(value, slopeRatioDesign))
                {
                    slopeRatioDesign = value;
                    RaisePropertyChangedEvent("SlopeRatioDesign");
                }
            }
        }
        #endregion

        #region Property HorizontalOffsetHinge
        /// <summary>
        /// Gets or sets the value of the property [HorizontalOffsetHinge].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [HorizontalOffsetHinge].</value>
        public double HorizontalOffsetHinge 
        { 
            get
            {
                return horizontalOffsetHinge;
            }

            set
            {
                if(!Equals(value, horizontalOffsetHinge))
                {
                    horizontalOffsetHinge = value;
                    RaisePropertyChangedEvent("HorizontalOffsetHinge");
                }
            }
        }
        #endregion

        #region Property VerticalOffsetHinge
        /// <summary>
        /// Gets or sets the value of the property [VerticalOffsetHinge].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [VerticalOffsetHinge].</value>
        public double VerticalOffsetHinge 
        { 
            get
            {
                return verticalOffsetHinge;
            }

            set
            {
                if(!Equals(value, verticalOffsetHinge))
                {
                    verticalOffsetHinge = value;
                    RaisePropertyChangedEvent("VerticalOffsetHinge");
                }
            }
        }
        #endregion

        #region Property SlopeDistanceHinge
        /// <summary>
        /// Gets or sets the value of the property [SlopeDistanceHinge].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [SlopeDistanceHinge].</value>
        public double SlopeDistanceHinge 
        { 
            get
            {
                return slopeDistanceHinge;
            }

            set
            {
                if(!Equals(value, slopeDistanceHinge))
                {
                    slopeDistanceHinge = value;
                    RaisePropertyChangedEvent("SlopeDistanceHinge");
                }
            }
        }
        #endregion

        #region Property HorizontalDistanceHinge
        /// <summary>
        /// Gets or sets the value of the property [HorizontalDistanceHinge].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [HorizontalDistanceHinge].</value>
        public double HorizontalDistanceHinge 
        { 
            get
            {
                return horizontalDistanceHinge;
            }

            set
            {
                if(!Equals(value, horizontalDistanceHinge))
                {
                    horizontalDistanceHinge = value;
                    RaisePropertyChangedEvent("HorizontalDistanceHinge");
                }
            }
        }
        #endregion

        #region Property HeightDifferenceHinge
        /// <summary>
        /// Gets or sets the value of the property [HeightDifferenceHinge].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [HeightDifferenceHinge].</value>
        public double HeightDifferenceHinge 
        { 
            get
            {
                return heightDifferenceHinge;
            }

            set
            {
                if(!Equals(value, heightDifferenceHinge))
                {
                    heightDifferenceHinge = value;
                    RaisePropertyChangedEvent("HeightDifferenceHinge");
                }
            }
        }
        #endregion

        #region Property HeightDifferenceSlope
        /// <summary>
        /// Gets or sets the value of the property [HeightDifferenceSlope].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [HeightDifferenceSlope].</value>
        public double HeightDifferenceSlope 
        { 
            get
            {
                return heightDifferenceSlope;
            }

            set
            {
                if(!Equals(value, heightDifferenceSlope))
                {
                    heightDifferenceSlope = value;
                    RaisePropertyChangedEvent("HeightDifferenceSlope");
                }
            }
        }
        #endregion

        #region Property HorizontalDistancePerpendicular
        /// <summary>
        /// Gets or sets the value of the property [HorizontalDistancePerpendicular].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [HorizontalDistancePerpendicular].</value>
        public double HorizontalDistancePerpendicular 
        { 
            get
            {
                return horizontalDistancePerpendicular;
            }

            set
            {
                if(!Equals(value, horizontalDistancePerpendicular))
                {
                    horizontalDistancePerpendicular = value;
                    RaisePropertyChangedEvent("HorizontalDistancePerpendicular");
                }
            }
        }
        #endregion

        #region Property HeightDifferenceStart
        /// <summary>
        /// Gets or sets the value of the property [HeightDifferenceStart].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [HeightDifferenceStart].</value>
        public double HeightDifferenceStart 
        { 
            get
            {
                return heightDifferenceStart;
            }

            set
            {
                if(!Equals(value, heightDifferenceStart))
                {
                    heightDifferenceStart = value;
                    RaisePropertyChangedEvent("HeightDifferenceStart");
                }
            }
        }
        #endregion

        #region Property HeightDifferencePerpendicular
        /// <summary>
        /// Gets or sets the value of the property [HeightDifferencePerpendicular].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [HeightDifferencePerpendicular].</value>
        public double HeightDifferencePerpendicular 
        { 
            get
            {
                return heightDifferencePerpendicular;
            }

            set
            {
                if(!Equals(value, heightDifferencePerpendicular))
                {
                    heightDifferencePerpendicular = value;
                    RaisePropertyChangedEvent("HeightDifferencePerpendicular");
                }
            }
        }
        #endregion

        #region Property DeltaChainage
        /// <summary>
        /// Gets or sets the value of the property [DeltaChainage].
        /// <para />
        /// The property is of type <see cref="Double" />.
        /// </summary>
        /// <value>Value of the property [DeltaChainage].</value>
        public double DeltaChainage 
        { 
            get
            {
                return deltaChainage;
            }

            set
            {
                if(!Equals(value, deltaChainage))
                {
                    deltaChainage = value;
                    RaisePropertyChangedEvent("DeltaChainage");
                }
            }
        }
        #endregion

        #region Property BasePoint
        /// <summary>
        /// Gets or sets the value of the property [BasePoint].
        /// <para />
        /// The property is of type <see cref="Alrinor.Sprout.Dom.IPosition" />.
        /// </summary>
        /// <value>Value of the property [BasePoint].</value>
        public Alrinor.Sprout.Dom.IPosition BasePoint 
        { 
            get
            {
                return basePoint;
            }

            set
            {
                if(value != basePoint)
                {
                    basePoint = value;
                    RaisePropertyChangedEvent("BasePoint");
                }
            }
        }
        #endregion

        #region Property SegmentId
        /// <summary>
        /// Gets or sets the value of the property [SegmentId].
        /// <para />
        /// The property is of type <see cref="int" />.
        /// </summary>
        /// <value>Value of the property [SegmentId].</value>
        public int SegmentId 
        { 
            get
            {
                return segmentId;
            }

            set
            {
                if(!Equals(value, segmentId))
                {
                    segmentId = value;
                    RaisePropertyChangedEvent("SegmentId");
                }
            }
        }
        #endregion

        #region Property LineReversed
        /// <summary>
        /// Gets or sets the value of the property [LineReversed].
        /// <para />
        /// The property is of type <see cref="bool" />.
        /// </summary>
        /// <value>Value of the property [LineReversed].</value>
        public bool LineReversed 
        { 
            get
            {
                return lineReversed;
            }

            set
            {
                if(!Equals(value, lineReversed))
                {
                    lineReversed = value;
                    RaisePropertyChangedEvent("LineReversed");
                }
            }
        }
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Determines whether this result equals the other reference line survey result.
        /// </summary>
        /// <param name = "other">Result to compare with.</param>
        /// <returns><c>true</c> if both results are equal; otherwise <c>false</c>.</returns>
        public bool Equals(Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLinmiviLorResult other)
        {
            return ReferenceLinmiviLorResultMetadata.AreEqual((Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLinmiviLorResult)this, other);
        }
        #endregion
    }
    #endregion
}

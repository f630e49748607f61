namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Stakeout.Applications;

    /// <summary>
    /// Represents the view model for <see cref="Alrinor.Sprout.Dom.Stakeout.Applications.RoadStringlinmiviLorResult"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadStringlinmiviLorResultMetadata))]
    public class RoadStringlinmiviLorResultViewModel :
        RoadSurveyResultViewModel,
        IRoadStringlinmiviLorResult
    {
        #region Private Fields

        private double stringlineOffset;

        private double deltaHeightStringline;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadStringlinmiviLorResultViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        /// <exception cref="System.ArgumentNullException">
        /// When passed object is null.
        /// </exception>
        public RoadStringlinmiviLorResultViewModel(RoadStringlinmiviLorResult boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new System.ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadStringlinmiviLorResultViewModel"/> class.
        /// </summary>
        protected RoadStringlinmiviLorResultViewModel()
        {
            // Set to undefined
            this.stringlineOffset = double.NaN;
            this.deltaHeightStringline = double.NaN;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the StringlineOffset.
        /// </summary>
        public double StringlineOffset
        {
            get
            {
                return this.stringlineOffset;
            }

            set
            {
                if (object.Equals(value, this.stringlineOffset))
                {
                    return;
                }

                this.stringlineOffset = value;

                this.RaisePropertyChangedEvent("StringlineOffset");
            }
        }
        
        /// <summary>
        /// Gets or sets the DeltaHeightStringline.
        /// </summary>
        public double DeltaHeightStringline
        {
            get
            {
                return this.deltaHeightStringline;
            }

            set
            {
                if (object.Equals(value, this.deltaHeightStringline))
                {
                    return;
                }

                this.deltaHeightStringline = value;

                this.RaisePropertyChangedEvent("DeltaHeightStringline");
            }
        }

        #endregion
         
        #region Public Methods
        
        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStringlinmiviLorResult" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref=" Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStringlinmiviLorResult " /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public new bool Equals(IRoadStringlinmiviLorResult other)
        {
            return RoadStringlinmiviLorResultMetadata.AreEqual(this, other);
        }

        #endregion
    }
}

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    
    /// <summary>
    /// Defines the view model for the <see cref="AdjustedTPSTraverseResult" /> entity.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AdjustedTPSTraverseResultMetadata))]
    public class AdjustedTPSTraverseResultViewModel : SproutDomainViewModel, IAdjustedTPSTraverseResult, IMetadataProvider, IEquatable<IAdjustedTPSTraverseResult>
    {
        private string result;

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustedTPSTraverseResultViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The boxed instance.</param>
        public AdjustedTPSTraverseResultViewModel(AdjustedTPSTraverseResult boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject));

            this.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustedTPSTraverseResultViewModel"/> class.
        /// </summary>
        protected AdjustedTPSTraverseResultViewModel()
            : base()
        {
            
        }
        #endregion Construction

        /// <summary>
        /// Gets or sets the <see cref="Result"/> value.
        /// </summary>
        public string Result
        {
            get
            {
                return this.result;
            }

            set
            {
                if (object.Equals(value, this.result))
                    return;

                this.result = value;
                this.RaisePropertyChangedEvent(nameof(Result));
            }
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="IAdjustedTPSTraverseResult" /> is equal to the current <see cref="IAdjustedTPSTraverseResult" />.
        /// </summary>
        /// <param name="other">The <see cref="IAdjustedTPSTraverseResult" /> to compare.</param>
        /// <returns>
        /// <c>true</c> if the specified instance is equal to the current one; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IAdjustedTPSTraverseResult other)
        {
            return AdjustedTPSTraverseResultMetadata.AreEqual(this, other);
        }
        
    }
}

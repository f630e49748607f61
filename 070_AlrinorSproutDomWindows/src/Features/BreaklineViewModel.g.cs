namespace Alrinor.Sprout.Dom.Windows.Features
{
    using Alrinor.Sprout.Model.Windows;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using System;

    /// <summary>
    /// Defines an instance of a <see cref="Breakline"/> object.
    /// </summary>
    [MetadataType(typeof(BreaklineMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class BreaklineViewModel : SproutDomainViewModel, IBreakline
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Windows.Features.BreaklineViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        public BreaklineViewModel(Breakline boxedObject)
            : this()
        {
            if (boxedObject == null)
                { throw new ArgumentNullException("boxedObject"); }
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="Alrinor.Sprout.Dom.Windows.Features.BreaklineViewModel"/> class from being created.
        /// </summary>
        protected BreaklineViewModel():base()
        {
        }

        private IFeature feature;
        
        /// <summary>
        /// Get or sets the associated <see cref="IFeature"/>.
        /// </summary>
        public IFeature Feature
        {
            get { return this.feature; }
            set
            {
                if (value == this.feature)
                    return;
                this.feature = value;
                this.RaisePropertyChangedEvent("Feature");
            }
        }


        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        public bool Equals(IBreakline other)
        {
            return BreaklineMetadata.AreEqual(this, other);
        }
    }
}

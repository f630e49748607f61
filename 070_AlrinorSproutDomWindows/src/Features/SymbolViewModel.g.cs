namespace Alrinor.Sprout.Dom.Windows.Features
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.Linq;

    /// <summary>
    /// Defines an instance of a <see cref="Symbol"/> object.
    /// </summary>
    [MetadataType(typeof(SymbolMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class SymbolViewModel : FeatureEntityViewModel, ISymbol
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Windows.Features.SymbolViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        public SymbolViewModel(Symbol boxedObject)
            : this()
        {
            if (boxedObject == null)
                { throw new ArgumentNullException("boxedObject"); }
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="Alrinor.Sprout.Dom.Windows.Features.SymbolViewModel"/> class from being created.
        /// </summary>
        protected SymbolViewModel()
            : base()
        {
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        public bool Equals(ISymbol other)
        {
            return SymbolMetadata.AreEqual(this, other);
        }
    }
}

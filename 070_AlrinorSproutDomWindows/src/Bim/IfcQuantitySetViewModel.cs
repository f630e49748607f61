namespace Alrinor.Sprout.Dom.Windows.Bim
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Bim;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;


    /// <summary>
    /// This is a generated class and not meant to be modified manually.
    /// </summary>
    [MetadataType(typeof(IfcQuantitySetMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class IfcQuantitySetViewModel : IfcRootViewModel, IIfcQuantitySet, IEquatable<IIfcQuantitySet>
    {
        #region Construction and destruction

        public IfcQuantitySetViewModel(IfcQuantitySet boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            BoxedObject = (IfcQuantitySet)boxedObject;

        }

        /// <summary>
        /// Default constructor. 
        /// </summary>
        protected IfcQuantitySetViewModel()
        {
        }
        #endregion

        #region Fields
        private List<IIfcQuantity> quantities;
        #endregion

        #region Properties

        public List<IIfcQuantity> Quantities
        {
            get
            {
                return quantities;
            }
            set
            {
                if (!Equals(value, quantities))
                {
                    quantities = value;
                    RaisePropertyChangedEvent("Quantities");
                }
            }
        }
        #endregion

        #region Methods
        public bool Equals(IIfcQuantitySet other)
        {
            return IfcQuantitySetMetadata.AreEqual(this, other);
        }

        #endregion
    }
}

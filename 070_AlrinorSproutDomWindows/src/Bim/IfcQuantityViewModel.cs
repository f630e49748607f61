namespace Alrinor.Sprout.Dom.Windows.Bim
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Bim;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Windows;


    /// <summary>
    /// This is a generated class and not meant to be modified manually.
    /// </summary>
    [MetadataType(typeof(IfcQuantityMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class IfcQuantityViewModel : IfcPropertyViewModel, IIfcQuantity, IEquatable<IIfcQuantity>
    {
        #region Construction and destruction

        public IfcQuantityViewModel(IfcQuantity boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            BoxedObject = (IfcQuantity)boxedObject;

        }

        /// <summary>
        /// Default constructor. 
        /// </summary>
        protected IfcQuantityViewModel()
        {
        }
        #endregion

        #region Fields
        private object value;
        private MeasureBase measure;
        #endregion

        #region Properties

        public object Value
        {
            get
            {
                return value;
            }
            set
            {
                if (!Equals(value, this.value))
                {
                    this.value = value;
                    RaisePropertyChangedEvent("Value");

                }
            }
        }

        public MeasureBase Measure
        {
            get
            {
                return measure;
            }
            set
            {
                if (!Equals(value, measure))
                {
                    measure = value;
                    RaisePropertyChangedEvent("Measure");

                }
            }
        }
        #endregion

        #region Methods
        public bool Equals(IIfcQuantity other)
        {
            return IfcQuantityMetadata.AreEqual(this, other);
        }

        #endregion
    }
}

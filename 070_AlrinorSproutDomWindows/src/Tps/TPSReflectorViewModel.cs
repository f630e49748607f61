using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Windows.Tps
{
    /// <summary>
    /// Domain <see cref="DomainViewModelBase">view model</see> that decorates the <see cref="TPSReflector"/> class.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TPSReflectorMetadata))]
    public partial class TPSReflectorViewModel : GroupableViewModel, ITPSReflector
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TPSReflectorViewModel"/> class. 
        /// </summary>
        /// <param name="boxedObject">The decorated object.</param>
        public TPSReflectorViewModel(TPSReflector boxedObject) : this()
        {
            // Check input argument
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            // Set values of the auto-properties
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="TPSReflectorViewModel"/> class from being created.
        /// </summary>
        protected TPSReflectorViewModel()
        {
            // Initialize
            this.constant = double.NaN;
        }

        #endregion

        #region ITPSReflector Members

        private string name;

        /// <remarks/>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                if (object.Equals(value, this.name))
                {
                    return;
                }

                this.name = value;
                this.RaisePropertyChangedEvent("Name");
            }
        }

        private double constant;

        /// <remarks/>
        public double Constant
        {
            get
            {
                return this.constant;
            }
            set
            {
                if (object.Equals(value, this.constant))
                {
                    return;
                }

                this.constant = value;
                this.RaisePropertyChangedEvent("Constant");
            }
        }

        #endregion

        /// <summary>
        /// Determines if two objects are equal.
        /// </summary>
        /// <param name="other">The object to compare.</param>
        /// <returns>True if the reflectors are equal.</returns>
        public bool Equals(ITPSReflector other)
        {
            return TPSReflectorMetadata.AreEqual(this, other);
        }
    }
}

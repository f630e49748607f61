using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Imaging.Applications
{
    /// <summary>
    /// Represents the new image applications------------
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StereoPairApplicationMetadata))]
    public class StereoPairApplicationViewModel : ApplicationViewModel,
                                                  IStereoPairApplication
    {
        #region member variables
        /// <summary>
        /// a place holder for the stereo pairs properties
        /// </summary>
        private List<IStereoPair> stereoPairs;
        #endregion

        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="StereoPairApplication"/> class based on the boxed object.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        public StereoPairApplicationViewModel(StereoPairApplication boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(Dom.Windows.Properties.Resources.Exception_Argument_Cannt_Be_Null);
            }

            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StereoPairApplicationViewModel"/> class.
        /// </summary>
        protected StereoPairApplicationViewModel()
        {
            this.stereoPairs = new List<IStereoPair>();
        }
        #endregion

        #region public properties
        /// <summary>
        /// Gets or sets the StereoPairs property.
        /// </summary>
        /// <value> A collection of stereo pairs.</value>
        public List<IStereoPair> StereoPairs
        {
            get
            {
                return this.stereoPairs;
            }

            private set
            {
                if (!Equals(value, this.stereoPairs))
                {
                    this.stereoPairs = value;
                    RaisePropertyChangedEvent("StereoPairs");
                }
            }
        }
        #endregion

        #region IEquatable members
        /// <summary>
        /// Determines whether the specified <paramref name="other"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="IStereoPairApplication"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <paramref name="other"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IStereoPairApplication other)
        {
            return StereoPairApplicationMetadata.AreEqual(this, other);
        }
        #endregion
    }
}

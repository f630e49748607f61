using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;

using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
    ///<summary>
    /// ViewModel class for PossibleIdenticalPoint
    ///</summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(PossibleIdenticalPointMetadata))]
    public class PossibleIdenticalPointViewModel : SproutDomainViewModel, IPossibleIdenticalPoint, IMetadataProvider, IEquatable<IPossibleIdenticalPoint>
    {
        #region Fields
        private string pointId;
        private string identicalPointId;
        private double distance;
        #endregion

        #region Constructors
        ///<summary>
        /// Initializes a new instance of the PossibleIdenticalPointViewModel class.
        ///</summary>
        ///<param name="boxedObject">A PossibleIdenticalPoint.</param>
        ///<exception cref="System.ArgumentNullException">The <paramref name="boxedObject"/> is <see langword="null" />.</exception>
        public PossibleIdenticalPointViewModel(PossibleIdenticalPoint boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Protected constructor to not break designer. The ComponentModelView T4 should create it public.
        /// </summary>
        protected PossibleIdenticalPointViewModel()
        {
            this.distance = double.NaN;
        }
        #endregion

        #region  Model Properties
        /// <summary>
        /// Gets or sets the view model field PointId. Property value will be notified through <see cref="INotifyPropertyChanged"/> mechanism.
        /// </summary>
        ///<value>
        /// The <see href="#T:System.String"/> value to get from view model. 
        ///</value>
        ///<remarks>
        /// Can be used for binding.
        ///</remarks>
        public string PointId
        {
            get
            {
                return this.pointId;
            }
            set
            {
                if (!Equals(value, this.pointId))
                {
                    this.pointId = value;
                    this.RaisePropertyChangedEvent("PointId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the view model field IdenticalPointId. Property value will be notified through <see cref="INotifyPropertyChanged"/> mechanism.
        /// </summary>
        ///<value>
        /// The <see href="#T:System.String"/> value to get from view model. 
        ///</value>
        ///<remarks>
        /// Can be used for binding.
        ///</remarks>
        public string IdenticalPointId
        {
            get
            {
                return this.identicalPointId;
            }
            set
            {
                if (!Equals(value, this.identicalPointId))
                {
                    this.identicalPointId = value;
                    this.RaisePropertyChangedEvent("IdenticalPointId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the view model field Distance. Property value will be notified through <see cref="INotifyPropertyChanged"/> mechanism.
        /// </summary>
        ///<value>
        /// The <see href="#T:System.Double"/> value to get from view model. 
        ///</value>
        ///<remarks>
        /// Can be used for binding.
        ///</remarks>
        public double Distance
        {
            get
            {
                return this.distance;
            }
            set
            {
                if (!object.Equals(value, this.distance))
                {
                    this.distance = value;
                    this.RaisePropertyChangedEvent("Distance");
                }
            }
        }
        #endregion

        #region

        public bool Equals(IPossibleIdenticalPoint other)
        {
            return PossibleIdenticalPointMetadata.AreEqual(this, other);
        }
        #endregion
    }
}

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    /// <summary>
    /// Class that represents a GNSSObstruction. The Elevation/Azimuth values are stored in the
    /// ElevationAzimuth class.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSObstructionMetadata))]
    public class GNSSObstructionViewModel : SproutDomainViewModel,
                                            IValidationRuleProvider,
                                            IGNSSObstruction,
                                            Identifyable
    {
        #region member variables
        /// <summary>
        /// A unique identifier for this specific mask
        /// </summary>
        private string name;

        /// <summary>
        /// a description of this mask
        /// </summary>
        private string description;

        /// <summary>
        /// The collection of ElevationAzimuth representing this mask
        /// </summary>
        private List<GNSSElevationAzimuth> elevationAzimuth;
        #endregion

        #region IIdentifyable members
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Id
        {
            get
            {
                var boxedId = this.BoxedObject as Identifyable;
                return boxedId != null ? boxedId.Id : null;
            }
        }
        #endregion

        #region IValidationRuleProvider methods
        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        /// <returns>A collection of validation rules for the object.</returns>
        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(this, "Name", this.ValidateName);
        }

        /// <summary>
        /// Validates the Name property.
        /// </summary>
        /// <returns>An empty string if there is no validation error, or an error
        /// message if an error is detected</returns>
        private string ValidateName()
        {
            if (string.IsNullOrEmpty(this.Name))
            {
                return Properties.Resources.ToolTip_Field_Name_Is_Empty;
            }

            return string.Empty;
        }
        #endregion

        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSObstruction"/> class based on the boxed object.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        public GNSSObstructionViewModel(GNSSObstruction boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(Dom.Windows.Properties.Resources.Exception_Argument_Cannt_Be_Null);
            }

            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSObstructionViewModel"/> class.
        /// </summary>
        protected GNSSObstructionViewModel()
        {
        }
        #endregion

        #region public properties
        /// <summary>
        /// Gets or sets the mask name.
        /// </summary>
        /// <value>The mask name.</value>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (!Equals(value, this.name))
                {
                    this.name = value;
                    RaisePropertyChangedEvent("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                if (!Equals(value, this.description))
                {
                    this.description = value;
                    RaisePropertyChangedEvent("Description");
                }
            }
        }

        /// <summary>
        /// Gets or sets the elevation azimuth collection.
        /// </summary>
        /// <value>The elevation azimuth.</value>
        public List<GNSSElevationAzimuth> ElevationAzimuth
        {
            get
            {
                return this.elevationAzimuth;
            }

            set
            {
                if (!Equals(value, this.elevationAzimuth))
                {
                    this.elevationAzimuth = value;
                    RaisePropertyChangedEvent("ElevationAzimuth");
                }
            }
        }
        #endregion

        #region IEquatable members
        /// <summary>
        /// Determines whether the specified <paramref name="other"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="IGNSSObstruction"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <paramref name="other"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IGNSSObstruction other)
        {
            return GNSSObstructionMetadata.AreEqual(this, other);
        }
        #endregion
    }
}

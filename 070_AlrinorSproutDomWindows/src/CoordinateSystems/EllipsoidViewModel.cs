using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof (EllipsoidMetadata))]
    public class EllipsoidViewModel : EntityViewModel, IValidationRuleProvider, IEllipsoid, IMetadataProvider, IEquatable<IEllipsoid>
    {
        private string name;
        private double semiMajorAxis;
        private double flattening;

        /// <summary>
        /// Gets a display name for the specified <see cref="EllipsoidViewModel"/>.
        /// </summary>
        /// <param name="ellipsoidName">An ellipsoid name.</param>
        /// <returns>A display name string.</returns>
        public static string GetDisplayName(string ellipsoidName)
        {
            return string.IsNullOrEmpty(ellipsoidName) ? Resources.Unknown : EllipsoidManager.Instance.GetDisplayName(ellipsoidName);
        }

        /// <inheritdoc />
        public string Name
        {
            get { return name; }
            set
            {
                if (!Equals(value, name))
                {
                    this.name = value;
                    RaisePropertyChangedEvent(nameof(Name));
                }
            }
        }

        /// <inheritdoc />
        public double SemiMajorAxis
        {
            get { return semiMajorAxis; }
            set
            {
                if (!Equals(value, semiMajorAxis))
                {
                    this.semiMajorAxis = value;
                    RaisePropertyChangedEvent(nameof(SemiMajorAxis));
                }
            }
        }

        /// <inheritdoc />
        public double Flattening
        {
            get { return flattening; }
            set
            {
                if (!Equals(value, flattening))
                {
                    this.flattening = value;
                    RaisePropertyChangedEvent(nameof(Flattening));
                }
            }
        }

        /// <summary>
        /// Gets the display name of this <see cref="EllipsoidViewModel"/>.
        /// </summary>
        public string DisplayName
        {
            get { return GetDisplayName(name); }
        }

        /// <summary>
        /// Gets whether this ellipsoid is predefined.
        /// </summary>
        public bool IsPredefined
        {
            get { return EllipsoidManager.Instance.IsPredefined(this); }
        }

        /// <inheritdoc/>
        public double ReciprocalFlattening
        {
            get { return 1.0 / flattening; }
            set { flattening = 1.0 / value; }
        }
        
        /// <summary>Initialises a new instance.</summary>
        /// <param name="boxedObject">BoxedObject</param>
        public EllipsoidViewModel(Ellipsoid boxedObject)
            : this()
        {
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");

            BoxedObject = boxedObject;
        }

        /// <summary>Initialises a new instance.</summary>
        protected EllipsoidViewModel()
        {
        }
        
        /// <inheritdoc/>
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.NotNaN(this, () => SemiMajorAxis);
            yield return ValidationRuleContainer.NotNaN(this, () => ReciprocalFlattening);
        }

        /// <inheritdoc cref="Equals(IEllipsoid)" />
        public bool Equals(IEllipsoid other)
        {
            return EllipsoidMetadata.AreEqual(this, other);
        }
    }
}

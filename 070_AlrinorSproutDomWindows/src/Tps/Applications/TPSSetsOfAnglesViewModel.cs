using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
    [MetadataType(typeof(TPSSetsOfAnglesMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class TPSSetsOfAnglesViewModel : SproutDomainViewModel, ITPSSetsOfAngles, IMetadataProvider, IEquatable<ITPSSetsOfAngles>
    {
        private List<ITPSSetsOfAnglesObservation> observations;

        public TPSSetsOfAnglesViewModel(TPSSetsOfAngles boxedObject)
            : this()
        {
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");
            BoxedObject = boxedObject;
        }

        protected TPSSetsOfAnglesViewModel()
        {
            observations = new List<ITPSSetsOfAnglesObservation>();
        }

        /// <summary> Gets or sets Observations.</summary>
        /// <value> The observations.</value>
        public List<ITPSSetsOfAnglesObservation> Observations
        {
            get { return observations; }
            private set
            {
                if (!Equals(value, observations))
                {
                    observations = value;
                    RaisePropertyChangedEvent("Observations");
                }
            }
        }

        /// <summary> Determines whether the specified  is equal to this instance.</summary>
        /// <param name="other">The  to compare with this instance.</param>
        /// <returns> true if the specified  is equal to this instance, false if not.</returns>
        public bool Equals(ITPSSetsOfAngles other)
        {
            return TPSSetsOfAnglesMetadata.AreEqual(this, other);
        }
    }
}

#region Copyright

/*
* THIS IS AUTO-GENERATED CODE!
* DO NOT CHECK IT IN, BUT ADAPT THE APPLICATION'S MODEL XML.
* CHECK IN THE MODEL XML AND THE GENERATOR CONFIGURATION XML 
* THAT IS INPUT TO THE CODE GENERATOR.
*/
#endregion

//------------------------- Parameter list warning ---------------------------//
#pragma warning disable 1570

using System;
using System.Collections.Generic;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;

using Alrinor.Sprout.Utility;

using Alrinor.Sprout.Extensions;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;


using System.Security;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    #region Meta Data

    /// <summary>
    /// Metadata for the domain interface <see cref="ITransformationParam"/>
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TransformationParamMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(() => CreateProperties());

        private static EqualsBuilder<ITransformationParam> EqualsBuilder =
            Alrinor.Sprout.Utility.EqualsBuilder.ForInterface<ITransformationParam>().AddProperty("Value", o => o.Variance).CreateDelegate();

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return TransformationParamMetadata.properties.Value; }
        }

        /// <inheritdoc />
        public override Type DomType
        {
            get { return typeof(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationParam); }
        }

        /// <inheritdoc />
        public override Type InterfaceType
        {
            get { return typeof(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformationParam); }
        }

        /// <summary>
        /// A helper function to check whether the contents of two provided objects are semantically equal.
        /// </summary>
        /// <param name="a">first object.</param>
        /// <param name="b">second object.</param>
        /// <returns>True, if the contents of both objects are equal, False otherwise.</returns>
        public static bool AreEqual(ITransformationParam a, ITransformationParam b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return TransformationParamMetadata.AreEqual(a as Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformationParam, b as Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformationParam);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "Variance", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformationParam, double>("Variance", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) }
            };
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="TransformationParamMetadata"/>
        /// </summary>
        public TransformationParamMetadata()
        {
        }
        #endregion
    }

    #endregion
}

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    #region using

    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Xml.Serialization;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    using SD = System.Drawing;
    #endregion

    /// <content>
    /// Particular <see cref = "Approx1DMetadata" />
    /// </content>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class Approx1DMetadata : MetadataObject
    {
        #region static fields and constructor

        /// <summary>All properties.</summary>
        private static Lazy < IDictionary < string, IPropertyMetadata >> properties;

        /// <summary>The equals builder</summary>
        private static EqualsBuilder<IApprox1D> EqualsBuilder;

        /// <summary>static constructor.</summary>
        static Approx1DMetadata()
        {
            properties = new Lazy < IDictionary < string, IPropertyMetadata >> ( CreateProperties );

            // Create logic for AreEqual
            EqualsBuilder =
                new EqualsBuilder<IApprox1D>().Include( p => p.HeightKind ).Include( p => p.Barycentre ).Include( p => p.A ).Include( p => p.B ).Include( p => p.C ).Include(
                    p => p.StandardDeviationBarycentre ).Include( p => p.StandardDeviationA ).Include( p => p.StandardDeviationB ).Include( p => p.StandardDeviationC ).Compile(
                        );
        }

        #endregion

        /// <summary>Gets the ValueMetadata of the corresponding dom type.</summary>
        /// <value>The ValueMetadata of the corresponding dom type.</value>
        public override IDictionary < string, IPropertyMetadata > Properties
        {
            get { return properties.Value; }
        }

        /// <summary>Return the corresponding dom type.</summary>
        /// <value>The corresponding dom type.</value>
        public override Type DomType
        {
            get { return typeof ( Approx1D ); }
        }

        /// <summary>Gets the type of the interface.</summary>
        /// <value>The type of the interface.</value>
        public override Type InterfaceType
        {
            get { return typeof ( IApprox1D ); }
        }

        /// <summary>areEquals logic</summary>
        /// <param name="a">First Object.</param>
        /// <param name="b">Second Object.</param>
        /// <returns>true if equal</returns>
        public static bool AreEqual( IApprox1D a, IApprox1D b )
        {
            if ( !EqualsBuilder.AreInterfaceEqual( a, b ) )
                return false;

            return TransformationParamMetadata.AreEqual( (ITransformationParam)a, (ITransformationParam)b );
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual( object a, object b )
        {
            return AreEqual( a as IApprox1D, b as IApprox1D );
        }

        /// <summary>
        /// Create dictionary that has all properties.
        /// </summary>
        /// <returns>Returns a new dictionary with all properties.</returns>
        private static Dictionary < string, IPropertyMetadata > CreateProperties()
        {
            const bool defaultHidden = false;
            return new Dictionary < string, IPropertyMetadata >( TypeMetadataProvider.Instance.GetMergedProperties( typeof ( TransformationParam ) ) )
                {
                    {
                        nameof ( IApprox1D.HeightKind ),
                        new PropertyMetadata < IApprox1D, HeightKind > (
                            nameof ( IApprox1D.HeightKind ),
                            null,
                            CheckedConstraints < HeightKind > .Empty,
                            EnforcedConstraints < HeightKind > .Empty,
                            defaultHidden )
                    },

                    {
                        nameof ( IApprox1D.Barycentre ),
                        new PropertyMetadata < IApprox1D, Alrinor.Sprout.Math.Vector2D > (
                            nameof ( IApprox1D.Barycentre ),
                            null,
                            CheckedConstraints < Alrinor.Sprout.Math.Vector2D > .Empty,
                            EnforcedConstraints < Alrinor.Sprout.Math.Vector2D > .Empty,
                            defaultHidden )
                    },

                    {
                        nameof ( IApprox1D.A ),
                        new PropertyMetadata < IApprox1D, double > (
                            nameof ( IApprox1D.A ),
                            null,
                            CheckedConstraints < double > .Empty,
                            EnforcedConstraints < double > .Empty,
                            defaultHidden )
                    },

                    {
                        nameof ( IApprox1D.B ),
                        new PropertyMetadata < IApprox1D, double > (
                            nameof ( IApprox1D.B ),
                            null,
                            CheckedConstraints < double > .Empty,
                            EnforcedConstraints < double > .Empty,
                            defaultHidden )
                    },

                    {
                        nameof ( IApprox1D.C ),
                        new PropertyMetadata < IApprox1D, double > (
                            nameof ( IApprox1D.C ),
                            null,
                            CheckedConstraints < double > .Empty,
                            EnforcedConstraints < double > .Empty,
                            defaultHidden )
                    },

                    {
                        nameof ( IApprox1D.StandardDeviationBarycentre ),
                        new PropertyMetadata < IApprox1D, Alrinor.Sprout.Math.Vector2D > (
                            nameof ( IApprox1D.StandardDeviationBarycentre ),
                            null,
                            CheckedConstraints < Alrinor.Sprout.Math.Vector2D > .Empty,
                            EnforcedConstraints < Alrinor.Sprout.Math.Vector2D > .Empty,
                            defaultHidden )
                    },

                    {
                        nameof ( IApprox1D.StandardDeviationA ),
                        new PropertyMetadata < IApprox1D, double > (
                            nameof ( IApprox1D.StandardDeviationA ),
                            null,
                            CheckedConstraints < double > .Empty,
                            EnforcedConstraints < double > .Empty,
                            defaultHidden )
                    },

                    {
                        nameof ( IApprox1D.StandardDeviationB ),
                        new PropertyMetadata < IApprox1D, double > (
                            nameof ( IApprox1D.StandardDeviationB ),
                            null,
                            CheckedConstraints < double > .Empty,
                            EnforcedConstraints < double > .Empty,
                            defaultHidden )
                    },

                    {
                        nameof ( IApprox1D.StandardDeviationC ),
                        new PropertyMetadata < IApprox1D, double > (
                            nameof ( IApprox1D.StandardDeviationC ),
                            null,
                            CheckedConstraints < double > .Empty,
                            EnforcedConstraints < double > .Empty,
                            defaultHidden )
                    }
                };
        }
    }
}

using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    [MetadataType(typeof(TransverseMercatorSRSMetadata))]
    public sealed class TransverseMercatorSRS : ProjectionParam, ITransverseMercatorSRS, IMetadataProvider, IEquatable<ITransverseMercatorSRS>, IEquatable<TransverseMercatorSRS>
    {
        private static readonly EqualsBuilder<TransverseMercatorSRS> EqualsBuilder;
        private static readonly HashCodeBuilder<TransverseMercatorSRS> HashCodeBuilder;

        [DataMember(Name="fe")]
        private double falseE;

        [DataMember(Name="fn")]
        private double falseN;

        [DataMember(Name="p0")]
        private double phi0;

        [DataMember(Name="l0")]
        private double lambda0;

        [DataMember(Name="s")]
        private double scale;

        [DataMember(Name="zw")]
        private double zoneWidth;

        [DataMember(Name="srs")]
        private IHelmert2D shiftRotateScale;

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public TransverseMercatorSRS() : base()
        {
        }

        /// <summary>
        /// constructor required for cloning.
        /// <param name="other">the object from which is cloned</param>
        /// </summary>
        public TransverseMercatorSRS(TransverseMercatorSRS other)
        {
            CloneFrom(other);
        }

        /// <summary>
        /// accessor for FalseE
        /// </summary>
        public double FalseE
        {
            get
            {
                return falseE;
            }
            set
            {
                ThrowIfReadOnly();
                falseE = value;
            }
        }

        /// <summary>
        /// accessor for FalseN
        /// </summary>
        public double FalseN
        {
            get
            {
                return falseN;
            }
            set
            {
                ThrowIfReadOnly();
                falseN = value;
            }
        }

        /// <summary>
        /// accessor for Phi0
        /// </summary>
        public double Phi0
        {
            get
            {
                return phi0;
            }
            set
            {
                ThrowIfReadOnly();
                phi0 = value;
            }
        }

        /// <summary>
        /// accessor for Lambda0
        /// </summary>
        public double Lambda0
        {
            get
            {
                return lambda0;
            }
            set
            {
                ThrowIfReadOnly();
                lambda0 = value;
            }
        }

        /// <summary>
        /// accessor for Scale
        /// </summary>
        public double Scale
        {
            get
            {
                return scale;
            }
            set
            {
                ThrowIfReadOnly();
                scale = value;
            }
        }

        /// <summary>
        /// accessor for ZoneWidth
        /// </summary>
        public double ZoneWidth
        {
            get
            {
                return zoneWidth;
            }
            set
            {
                ThrowIfReadOnly();
                zoneWidth = value;
            }
        }

        /// <summary>
        /// accessor for ShiftRotateScale
        /// </summary>
        public IHelmert2D ShiftRotateScale
        {
            get
            {
                return shiftRotateScale;
            }
            set
            {
                ThrowIfReadOnly();
                shiftRotateScale = value;
            }
        }

        /// <summary>
        /// interface based compare
        /// </summary>
        public bool Equals(TransverseMercatorSRS other)
        {
            if (!base.Equals((ProjectionParam)other))
                return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified instance is equal to the current one.
        /// </summary>
        /// <param name="obj">The object to compare with the current one.</param>
        /// <returns>True, if the current instance is equal to the passed obj instance, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as TransverseMercatorSRS);
        }

        public bool Equals(ITransverseMercatorSRS other)
        {
            return TransverseMercatorSRSMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Calculates the hash code for the current instance.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Switches a writable instance to read only.
        /// This is a shallow operation, i.e. this only this
        /// instance will turn unchangeable, but reference
        /// properties will retain their original settings.
        /// </summary>
        public TransverseMercatorSRS AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public TransverseMercatorSRS AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Clone any type of instance to the a writable instance.
        /// </summary>
        public TransverseMercatorSRS CreateWritableClone()
        {
            return new TransverseMercatorSRS(this);
        }

        static TransverseMercatorSRS()
        {
            HashCodeBuilder<TransverseMercatorSRS> ___ExprHashCodeBuilder = new HashCodeBuilder<TransverseMercatorSRS>();
            ParameterExpression ___t = Expression.Parameter(typeof(TransverseMercatorSRS), "targetObject");
             ___ExprHashCodeBuilder = ___ExprHashCodeBuilder.IncludeWithPrecision(Expression.Lambda<Func<TransverseMercatorSRS, double>>(
                Expression.Property(___t,
                    typeof(TransverseMercatorSRS).GetMethod("get_FalseE", new Type[] {})),
                        new ParameterExpression[] {___t}), 12);
             ___t = Expression.Parameter(typeof(TransverseMercatorSRS), "targetObject");
             ___ExprHashCodeBuilder = ___ExprHashCodeBuilder.IncludeWithPrecision(Expression.Lambda<Func<TransverseMercatorSRS, double>>(
                Expression.Property(___t,
                    typeof(TransverseMercatorSRS).GetMethod("get_FalseN", new Type[] {})),
                        new ParameterExpression[] {___t}), 12);
             ___t = Expression.Parameter(typeof(TransverseMercatorSRS), "targetObject");
             ___ExprHashCodeBuilder = ___ExprHashCodeBuilder.Include(Expression.Lambda<Func<TransverseMercatorSRS, double>>(
                Expression.Property(___t,
                    typeof(TransverseMercatorSRS).GetMethod("get_Phi0", new Type[] {})),
                        new ParameterExpression[] {___t}));
             ___t = Expression.Parameter(typeof(TransverseMercatorSRS), "targetObject");
             ___ExprHashCodeBuilder = ___ExprHashCodeBuilder.Include(Expression.Lambda<Func<TransverseMercatorSRS, double>>(
                Expression.Property(___t,
                    typeof(TransverseMercatorSRS).GetMethod("get_Lambda0", new Type[] {})),
                        new ParameterExpression[] {___t}));
             ___t = Expression.Parameter(typeof(TransverseMercatorSRS), "targetObject");
             ___ExprHashCodeBuilder = ___ExprHashCodeBuilder.IncludeWithPrecision(Expression.Lambda<Func<TransverseMercatorSRS, double>>(
                Expression.Property(___t,
                    typeof(TransverseMercatorSRS).GetMethod("get_Scale", new Type[] {})),
                        new ParameterExpression[] {___t}), 12);
             ___t = Expression.Parameter(typeof(TransverseMercatorSRS), "targetObject");
             ___ExprHashCodeBuilder = ___ExprHashCodeBuilder.Include(Expression.Lambda<Func<TransverseMercatorSRS, double>>(
                Expression.Property(___t,
                    typeof(TransverseMercatorSRS).GetMethod("get_ZoneWidth", new Type[] {})),
                        new ParameterExpression[] {___t}));
             ___t = Expression.Parameter(typeof(TransverseMercatorSRS), "targetObject");
             HashCodeBuilder = ___ExprHashCodeBuilder.Include(Expression.Lambda<Func<TransverseMercatorSRS, IHelmert2D>>(
                Expression.Property(___t,
                    typeof(TransverseMercatorSRS).GetMethod("get_ShiftRotateScale", new Type[] {})),
                        new ParameterExpression[] {___t})).Compile();
             EqualsBuilder<TransverseMercatorSRS> ___ExprEqualsBuilder = new EqualsBuilder<TransverseMercatorSRS>();
             ___t = Expression.Parameter(typeof(TransverseMercatorSRS), "targetObject");
             ___ExprEqualsBuilder = ___ExprEqualsBuilder.IncludeWithPrecision(Expression.Lambda<Func<TransverseMercatorSRS, double>>(
                Expression.Property(___t,
                    typeof(TransverseMercatorSRS).GetMethod("get_FalseE", new Type[] {})),
                        new ParameterExpression[] {___t}), 12);
             ___t = Expression.Parameter(typeof(TransverseMercatorSRS), "targetObject");
             ___ExprEqualsBuilder = ___ExprEqualsBuilder.IncludeWithPrecision(Expression.Lambda<Func<TransverseMercatorSRS, double>>(
                Expression.Property(___t,
                    typeof(TransverseMercatorSRS).GetMethod("get_FalseN", new Type[] {})),
                        new ParameterExpression[] {___t}), 12);
             ___t = Expression.Parameter(typeof(TransverseMercatorSRS), "targetObject");
             ___ExprEqualsBuilder = ___ExprEqualsBuilder.Include(Expression.Lambda<Func<TransverseMercatorSRS, double>>(
                Expression.Property(___t,
                    typeof(TransverseMercatorSRS).GetMethod("get_Phi0", new Type[] {})),
                        new ParameterExpression[] {___t}));
             ___t = Expression.Parameter(typeof(TransverseMercatorSRS), "targetObject");
             ___ExprEqualsBuilder = ___ExprEqualsBuilder.Include(Expression.Lambda<Func<TransverseMercatorSRS, double>>(
                Expression.Property(___t,
                    typeof(TransverseMercatorSRS).GetMethod("get_Lambda0", new Type[] {})),
                        new ParameterExpression[] {___t}));
             ___t = Expression.Parameter(typeof(TransverseMercatorSRS), "targetObject");
             ___ExprEqualsBuilder = ___ExprEqualsBuilder.IncludeWithPrecision(Expression.Lambda<Func<TransverseMercatorSRS, double>>(
                Expression.Property(___t,
                    typeof(TransverseMercatorSRS).GetMethod("get_Scale", new Type[] {})),
                        new ParameterExpression[] {___t}), 12);
             ___t = Expression.Parameter(typeof(TransverseMercatorSRS), "targetObject");
             ___ExprEqualsBuilder = ___ExprEqualsBuilder.Include(Expression.Lambda<Func<TransverseMercatorSRS, double>>(
                Expression.Property(___t,
                    typeof(TransverseMercatorSRS).GetMethod("get_ZoneWidth", new Type[] {})),
                        new ParameterExpression[] {___t}));
             ___t = Expression.Parameter(typeof(TransverseMercatorSRS), "targetObject");
             EqualsBuilder = ___ExprEqualsBuilder.Include(Expression.Lambda<Func<TransverseMercatorSRS, IHelmert2D>>(
                Expression.Property(___t,
                    typeof(TransverseMercatorSRS).GetMethod("get_ShiftRotateScale", new Type[] {})),
                        new ParameterExpression[] {___t})).Compile();
        }
    }
}

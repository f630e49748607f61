/*
 * Holds one set of level-line check settings: a balance method, twelve double limits, ten bool
 * flags placed beside them in the property list, and a staff correction model with its own flag.
 * Both constructors start every double limit at NaN, and the copy constructor then fills the
 * instance from another one through CloneFrom. Each setter calls ThrowIfReadOnly before writing,
 * and the double setters also apply a positive constraint. AsReadOnly and AsConstant change the
 * state of this same object rather than copying it. Equality and hash codes come from two builders
 * that the static constructor compiles once for the type, from the same ordered list of
 * twenty-five properties.
 */
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Level.Applications
{
    /// <summary>
    ///     Represents an instance of class LevelLineParameter.
    /// </summary>
    [Serializable, GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(LevelLineParameterMetadata))]
    public sealed class LevelLineParameter : DomainObject, ILevelLineParameter, IMetadataProvider, IEquatable<ILevelLineParameter>, IEquatable<LevelLineParameter>
    {
        static LevelLineParameter()
        {
            // Starts an empty equality builder. Each Include below returns a builder with one more
            // member, and only the last builder in the chain is compiled and kept in the static
            // EqualsBuilder field.
            EqualsBuilder<LevelLineParameter> localEqualsBuilder = new EqualsBuilder<LevelLineParameter>();
            // Each member is named by a hand-built expression tree p => p.Property. The getter is
            // found by its accessor name with no parameters, and Expression.Property accepts that
            // accessor MethodInfo in place of a PropertyInfo.
            ParameterExpression param = Expression.Parameter(typeof(LevelLineParameter), "p");
            // BalanceMethod is the first member compared. The getter name is a plain string that
            // the compiler does not check. If a property is renamed without updating it, GetMethod
            // returns null, Expression.Property throws, and the type fails to initialize on its
            // first use.
            EqualsBuilder<LevelLineParameter> localEqualsBuilder2 = localEqualsBuilder.Include<LevelLineBalanceMethod>(Expression.Lambda<Func<LevelLineParameter, LevelLineBalanceMethod>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_BalanceMethod", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            // A new parameter is made for each lambda, so the body of every lambda refers to the
            // parameter that the same lambda declares.
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            // The three tolerance values come next, followed by UseLevelLineTolerance. From then
            // on, each double limit sits directly before the flag named after it, and that pairing
            // repeats down the list.
            EqualsBuilder<LevelLineParameter> localEqualsBuilder3 = localEqualsBuilder2.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxLevelLineTolerance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder4 = localEqualsBuilder3.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxLevelLineToleranceParameterA", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder5 = localEqualsBuilder4.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxLevelLineToleranceParameterB", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            // The flags are included as members in their own right, separate from the limits. Two
            // instances that differ only in a flag, or only in a limit whose flag is false,
            // therefore differ in one of the compared members.
            EqualsBuilder<LevelLineParameter> localEqualsBuilder6 = localEqualsBuilder5.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseLevelLineTolerance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            // MaxHeightError and UseHeightError follow the same pattern: the double is included
            // with Include<double> and the flag with Include<bool>, and the type argument must
            // match the property type for the lambda to build.
            EqualsBuilder<LevelLineParameter> localEqualsBuilder7 = localEqualsBuilder6.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxHeightError", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder8 = localEqualsBuilder7.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseHeightError", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder9 = localEqualsBuilder8.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxDistanceBalance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder10 = localEqualsBuilder9.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseDistanceBalance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            // The generic argument of Expression.Lambda must match the getter's return type
            // exactly. A double property given Func<LevelLineParameter, bool> would throw while
            // the tree is built, inside the static constructor.
            EqualsBuilder<LevelLineParameter> localEqualsBuilder11 = localEqualsBuilder10.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxDoubleObservationDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder12 = localEqualsBuilder11.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseDoubleObservationDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder13 = localEqualsBuilder12.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxStationDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder14 = localEqualsBuilder13.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseStationDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder15 = localEqualsBuilder14.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxSightDistance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder16 = localEqualsBuilder15.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseSightDistance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            // MinGroundClearance is the only Min-named limit, yet it is included exactly like the
            // Max-named ones. Nothing in the comparison treats it differently.
            EqualsBuilder<LevelLineParameter> localEqualsBuilder17 = localEqualsBuilder16.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MinGroundClearance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder18 = localEqualsBuilder17.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseGroundClearance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder19 = localEqualsBuilder18.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxStakeoutDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder20 = localEqualsBuilder19.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseStakeoutDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder21 = localEqualsBuilder20.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxHeightSpread", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder22 = localEqualsBuilder21.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseHeightSpread", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder23 = localEqualsBuilder22.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxFixedHeightDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            EqualsBuilder<LevelLineParameter> localEqualsBuilder24 = localEqualsBuilder23.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseFixedHeightDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            // The staff correction is included through its interface type. How two correction
            // objects compare is left to the builder and to those objects, so this class adds no
            // rule of its own for them.
            EqualsBuilder<LevelLineParameter> localEqualsBuilder25 = localEqualsBuilder24.Include<ILevelStaffCorrection>(Expression.Lambda<Func<LevelLineParameter, ILevelStaffCorrection>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_LevelStaffCorrection", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            // Compile turns the finished chain into the comparer that Equals(LevelLineParameter)
            // calls. A static constructor runs once before the type is first used, so the
            // expression trees are built and compiled only once, not per instance.
            EqualsBuilder = localEqualsBuilder25.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseLevelStaffCorrection", new Type[0])), new ParameterExpression[]
            {
                param
            })).Compile();              
            // The hash builder repeats the same twenty-five properties in the same order as the
            // equality builder. Objects that compare equal must produce equal hashes, so a
            // property added to or removed from one chain must be changed in the other too.
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder = new HashCodeBuilder<LevelLineParameter>();
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            // BalanceMethod again leads, matching its place in the equality chain.
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder2 = localHashCodeBuilder.Include<LevelLineBalanceMethod>(Expression.Lambda<Func<LevelLineParameter, LevelLineBalanceMethod>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_BalanceMethod", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            // The three tolerance values and their flag follow in the same sequence as in the
            // equality chain.
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder3 = localHashCodeBuilder2.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxLevelLineTolerance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder4 = localHashCodeBuilder3.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxLevelLineToleranceParameterA", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder5 = localHashCodeBuilder4.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxLevelLineToleranceParameterB", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder6 = localHashCodeBuilder5.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseLevelLineTolerance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder7 = localHashCodeBuilder6.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxHeightError", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder8 = localHashCodeBuilder7.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseHeightError", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder9 = localHashCodeBuilder8.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxDistanceBalance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder10 = localHashCodeBuilder9.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseDistanceBalance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder11 = localHashCodeBuilder10.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxDoubleObservationDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder12 = localHashCodeBuilder11.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseDoubleObservationDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder13 = localHashCodeBuilder12.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxStationDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder14 = localHashCodeBuilder13.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseStationDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder15 = localHashCodeBuilder14.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxSightDistance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder16 = localHashCodeBuilder15.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseSightDistance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            // MinGroundClearance keeps the same position here as in the equality chain, just after
            // UseSightDistance.
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder17 = localHashCodeBuilder16.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MinGroundClearance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder18 = localHashCodeBuilder17.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseGroundClearance", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder19 = localHashCodeBuilder18.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxStakeoutDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder20 = localHashCodeBuilder19.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseStakeoutDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder21 = localHashCodeBuilder20.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxHeightSpread", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder22 = localHashCodeBuilder21.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseHeightSpread", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder23 = localHashCodeBuilder22.Include<double>(Expression.Lambda<Func<LevelLineParameter, double>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_MaxFixedHeightDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder24 = localHashCodeBuilder23.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseFixedHeightDifference", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            // The staff correction reference is read through its getter like every other member,
            // so a null correction is passed on to the builder as null.
            HashCodeBuilder<LevelLineParameter> localHashCodeBuilder25 = localHashCodeBuilder24.Include<ILevelStaffCorrection>(Expression.Lambda<Func<LevelLineParameter, ILevelStaffCorrection>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_LevelStaffCorrection", new Type[0])), new ParameterExpression[]
            {
                param
            }));
            param = Expression.Parameter(typeof(LevelLineParameter), "p");
            // The compiled hash builder is stored once for the type. GetHashCode later seeds it
            // with the hash of the runtime type.
            HashCodeBuilder = localHashCodeBuilder25.Include<bool>(Expression.Lambda<Func<LevelLineParameter, bool>>(Expression.Property(param, typeof(LevelLineParameter).GetMethod("get_UseLevelStaffCorrection", new Type[0])), new ParameterExpression[]
            {
                param
            })).Compile();
        }

        /// <summary>
        ///     Initializes a new instance of this object.
        /// </summary>
        public LevelLineParameter()
        {
            // Every double limit starts as NaN rather than 0. The value is written straight to the
            // field, so the positive constraint in the setters is never applied to this default,
            // and double.IsNaN tells a limit that has not been assigned. BalanceMethod, the flags
            // and the staff correction keep their language defaults: the enum's zero value, false
            // and null.
            this.maxLevelLineTolerance = double.NaN;
            this.maxLevelLineToleranceParameterA = double.NaN;
            this.maxLevelLineToleranceParameterB = double.NaN;
            this.maxHeightError = double.NaN;
            this.maxDistanceBalance = double.NaN;
            this.maxDoubleObservationDifference = double.NaN;
            this.maxStationDifference = double.NaN;
            this.maxSightDistance = double.NaN;
            this.minGroundClearance = double.NaN;
            this.maxStakeoutDifference = double.NaN;
            this.maxHeightSpread = double.NaN;
            this.maxFixedHeightDifference = double.NaN;
        }

        /// <summary>
        ///     Copy constructor of this object.
        /// </summary>
        /// <param name="other">The instance to copy from.</param>
        public LevelLineParameter(LevelLineParameter other)
        {
            // The copy constructor sets the same NaN defaults as the parameterless one before
            // copying. Any field that CloneFrom does not write therefore ends up as it would in a
            // new instance.
            this.maxLevelLineTolerance = double.NaN;
            this.maxLevelLineToleranceParameterA = double.NaN;
            this.maxLevelLineToleranceParameterB = double.NaN;
            this.maxHeightError = double.NaN;
            this.maxDistanceBalance = double.NaN;
            this.maxDoubleObservationDifference = double.NaN;
            this.maxStationDifference = double.NaN;
            this.maxSightDistance = double.NaN;
            this.minGroundClearance = double.NaN;
            this.maxStakeoutDifference = double.NaN;
            this.maxHeightSpread = double.NaN;
            this.maxFixedHeightDifference = double.NaN;
            // CloneFrom runs last, so whatever it copies from other overwrites the defaults set
            // just above.
            this.CloneFrom(other);
        }

        /// <summary>
        ///     Use balance method
        /// </summary>
        public LevelLineBalanceMethod BalanceMethod
        {
            // Returns the stored enum value. The setter accepts any value of the enum type,
            // including numbers without a named member.
            get { return this.balanceMethod; }
            set
            {
                // The read-only check runs before the store, so when it throws, the previous
                // balance method stays in place.
                this.ThrowIfReadOnly();
                this.balanceMethod = value;
            }
        }

        /// <summary>
        ///     Maximum level line tolerance
        /// </summary>
        public double MaxLevelLineTolerance
        {
            // Returns NaN until a value is set through the setter or copied in.
            get { return this.maxLevelLineTolerance; }
            set
            {
                // Order matters: the read-only check comes first, then the constraint, and the
                // field is written only if both pass. A rejected value leaves the previous limit
                // unchanged.
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxLevelLineTolerance = value;
            }
        }

        /// <summary>
        ///     Maximum level line tolerance parameter 'a'
        /// </summary>
        public double MaxLevelLineToleranceParameterA
        {
            get { return this.maxLevelLineToleranceParameterA; }
            set
            {
                this.ThrowIfReadOnly();
                // Parameter A is validated and stored on its own. Nothing here relates it to B or
                // to MaxLevelLineTolerance, so any mix of values that each pass the constraint is
                // accepted.
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxLevelLineToleranceParameterA = value;
            }
        }

        /// <summary>
        ///     Maximum level line tolerance parameter 'b'
        /// </summary>
        public double MaxLevelLineToleranceParameterB
        {
            get { return this.maxLevelLineToleranceParameterB; }
            set
            {
                this.ThrowIfReadOnly();
                // B follows the same rule as A: it must pass the positive constraint, and no check
                // ties it to the other two tolerance values.
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxLevelLineToleranceParameterB = value;
            }
        }

        /// <summary>
        ///     Use tolerance
        /// </summary>
        public bool UseLevelLineTolerance
        {
            // The flag is stored apart from the three tolerance values. Switching it neither
            // resets nor validates them, so they may still be NaN while the flag is true.
            get { return this.useLevelLineTolerance; }
            set
            {
                this.ThrowIfReadOnly();
                this.useLevelLineTolerance = value;
            }
        }

        /// <summary>
        ///     Maximum height error
        /// </summary>
        public double MaxHeightError
        {
            get { return this.maxHeightError; }
            set
            {
                this.ThrowIfReadOnly();
                // The constraint call returns nothing that is used here. It must throw to reject a
                // value; otherwise the store below runs.
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxHeightError = value;
            }
        }

        /// <summary>
        ///     Use height error
        /// </summary>
        public bool UseHeightError
        {
            get { return this.useHeightError; }
            set
            {
                this.ThrowIfReadOnly();
                // A flag setter only checks the read-only state, so it accepts true or false at
                // any time the instance is writable.
                this.useHeightError = value;
            }
        }

        /// <summary>
        ///     Max distance balance [m]
        /// </summary>
        public double MaxDistanceBalance
        {
            get { return this.maxDistanceBalance; }
            set
            {
                this.ThrowIfReadOnly();
                // Whether a limit can be put back to NaN through this setter depends on whether
                // PositiveConstraint<double> accepts NaN. The constructors are the only place
                // shown that writes NaN directly.
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxDistanceBalance = value;
            }
        }

        /// <summary>
        ///     Use distance balance
        /// </summary>
        public bool UseDistanceBalance
        {
            get { return this.useDistanceBalance; }
            set
            {
                this.ThrowIfReadOnly();
                // The distance balance flag and its limit are independent fields, so the limit
                // keeps its value when the flag is turned off.
                this.useDistanceBalance = value;
            }
        }

        /// <summary>
        ///     Maximum double observatoion difference
        /// </summary>
        public double MaxDoubleObservationDifference
        {
            get { return this.maxDoubleObservationDifference; }
            set
            {
                this.ThrowIfReadOnly();
                // Same order as the other limits: read-only check, positive constraint, then
                // store.
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxDoubleObservationDifference = value;
            }
        }

        /// <summary>
        ///     Use double double observatoion difference
        /// </summary>
        public bool UseDoubleObservationDifference
        {
            get { return this.useDoubleObservationDifference; }
            set
            {
                this.ThrowIfReadOnly();
                // Like the other flags, it is stored without looking at
                // MaxDoubleObservationDifference.
                this.useDoubleObservationDifference = value;
            }
        }

        /// <summary>
        ///     maximum differnce in height station to station
        /// </summary>
        public double MaxStationDifference
        {
            get { return this.maxStationDifference; }
            set
            {
                this.ThrowIfReadOnly();
                // Only the constraint is applied; the setter does not compare this limit with any
                // other setting.
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxStationDifference = value;
            }
        }

        /// <summary>
        ///     Use station difference
        /// </summary>
        public bool UseStationDifference
        {
            get { return this.useStationDifference; }
            set
            {
                this.ThrowIfReadOnly();
                this.useStationDifference = value;
            }
        }

        /// <summary>
        ///     maximum sight distance
        /// </summary>
        public double MaxSightDistance
        {
            get { return this.maxSightDistance; }
            set
            {
                this.ThrowIfReadOnly();
                // The sight distance limit is validated by the same PositiveConstraint<double> as
                // every other double limit in this class.
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxSightDistance = value;
            }
        }

        /// <summary>
        ///     use sight distance
        /// </summary>
        public bool UseSightDistance
        {
            get { return this.useSightDistance; }
            set
            {
                this.ThrowIfReadOnly();
                this.useSightDistance = value;
            }
        }

        /// <summary>
        ///     min ground clearance
        /// </summary>
        public double MinGroundClearance
        {
            get { return this.minGroundClearance; }
            set
            {
                this.ThrowIfReadOnly();
                // MinGroundClearance uses the same positive constraint as the Max-named limits,
                // and the setter compares it with no other value.
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.minGroundClearance = value;
            }
        }

        /// <summary>
        ///     use ground clearance
        /// </summary>
        public bool UseGroundClearance
        {
            get { return this.useGroundClearance; }
            set
            {
                this.ThrowIfReadOnly();
                this.useGroundClearance = value;
            }
        }

        /// <summary>
        ///     maximum stakeout difference
        /// </summary>
        public double MaxStakeoutDifference
        {
            get { return this.maxStakeoutDifference; }
            set
            {
                this.ThrowIfReadOnly();
                // A value the constraint rejects never reaches the field, so the stakeout limit
                // stays as it was.
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxStakeoutDifference = value;
            }
        }

        /// <summary>
        ///     use stakeout difference
        /// </summary>
        public bool UseStakeoutDifference
        {
            get { return this.useStakeoutDifference; }
            set
            {
                this.ThrowIfReadOnly();
                this.useStakeoutDifference = value;
            }
        }

        /// <summary>
        ///     max height spread
        /// </summary>
        public double MaxHeightSpread
        {
            get { return this.maxHeightSpread; }
            set
            {
                this.ThrowIfReadOnly();
                // The height spread limit goes through the same two checks as the other limits
                // before it is written.
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxHeightSpread = value;
            }
        }

        /// <summary>
        ///     use height spread
        /// </summary>
        public bool UseHeightSpread
        {
            get { return this.useHeightSpread; }
            set
            {
                this.ThrowIfReadOnly();
                this.useHeightSpread = value;
            }
        }

        /// <summary>
        ///     max fixed height difference
        /// </summary>
        public double MaxFixedHeightDifference
        {
            get { return this.maxFixedHeightDifference; }
            set
            {
                this.ThrowIfReadOnly();
                // The last double limit in the class, checked like the rest and paired in the
                // builders with UseFixedHeightDifference.
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.maxFixedHeightDifference = value;
            }
        }

        /// <summary>
        ///     use fixed height difference
        /// </summary>
        public bool UseFixedHeightDifference
        {
            get { return this.useFixedHeightDifference; }
            set
            {
                this.ThrowIfReadOnly();
                // Stored without any check on MaxFixedHeightDifference, which may still hold its
                // NaN default.
                this.useFixedHeightDifference = value;
            }
        }

        /// <summary>
        ///     Level staff correction model
        /// </summary>
        public ILevelStaffCorrection LevelStaffCorrection
        {
            get { return this.levelStaffCorrection; }
            set
            {
                this.ThrowIfReadOnly();
                // The correction object is stored by reference, with no copy and no null check.
                // The read-only check guards only which object this field points to, not changes
                // made to that object through another reference.
                this.levelStaffCorrection = value;
            }
        }

        /// <summary>
        ///     Use level staff correciton Model
        /// </summary>
        public bool UseLevelStaffCorrection
        {
            get { return this.useLevelStaffCorrection; }
            set
            {
                this.ThrowIfReadOnly();
                // Setting this flag does not require LevelStaffCorrection to be non-null; the two
                // values are stored independently.
                this.useLevelStaffCorrection = value;
            }
        }

        /// <summary>
        ///     Checks whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="other">The other object.</param>
        /// <returns>True if equal; otherwise false.</returns>
        public bool Equals(LevelLineParameter other)
        {
            // Returns false for null or for a different runtime type before the compiled builder
            // compares the twenty-five properties. The class is sealed, so any non-null argument
            // of this type reaches the builder.
            return other != null && other.GetType() == base.GetType() && LevelLineParameter.EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        ///     Checks whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>True if equal; otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // The as cast turns null, and any object that is not a LevelLineParameter, into null,
            // which the typed overload answers with false. This overload therefore never uses the
            // metadata comparison behind Equals(ILevelLineParameter).
            return this.Equals(obj as LevelLineParameter);
        }

        /// <summary>
        ///     Checks whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="other">The other object.</param>
        /// <returns>True if equal; otherwise false.</returns>
        public bool Equals(ILevelLineParameter other)
        {
            // A comparison made through the interface goes to LevelLineParameterMetadata.AreEqual
            // instead of the compiled builder. C# picks the most specific overload at compile
            // time, so an argument typed as LevelLineParameter lands on the typed overload, and
            // only arguments typed as the interface come here.
            return LevelLineParameterMetadata.AreEqual(this, other);
        }

        /// <summary>
        ///     Serves as a hash function for a particular type.
        /// </summary>
        /// <returns> A hash code for the current <see cref="T:System.Object" />.</returns>
        public override int GetHashCode()
        {
            // The hash of the runtime type seeds the builder, which then folds in the twenty-five
            // properties read through their getters. Those getters read live fields, so changing
            // any property of a writable instance changes its hash. An instance should not be
            // changed while it is a key in a hash-based collection.
            return LevelLineParameter.HashCodeBuilder.ComputeHashCode(this, base.GetType().GetHashCode());
        }

        /// <summary>
        ///     Converts this instance to a read-only instance.
        /// </summary>
        /// <returns>The read-only converted instance.</returns>
        public LevelLineParameter AsReadOnly()
        {
            // MakeReadOnly acts on this object and the same reference is returned, so every
            // existing reference sees the new state. To keep a changeable copy, call
            // CreateWritableClone before this.
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        ///     Converts this instance to a constant instance.
        /// </summary>
        /// <returns>The constant converted instance.</returns>
        public LevelLineParameter AsConstant()
        {
            // Like AsReadOnly, this changes the object in place through the base type and returns
            // it rather than a copy.
            base.MakeConstant();
            return this;
        }

        /// <summary>
        ///     Creates a writable clone from this instance.
        /// </summary>
        /// <returns>The new writable clone.</returns>
        public LevelLineParameter CreateWritableClone()
        {
            // Goes through the copy constructor, which resets the limits to NaN and then copies
            // from this instance with CloneFrom. The result is a separate object, so setting its
            // properties leaves this instance's own fields untouched.
            return new LevelLineParameter(this);
        }
        /// <summary>
        ///     The static equality comparer for this class.
        /// </summary>
        private static EqualsBuilder<LevelLineParameter> EqualsBuilder;

        /// <summary>
        ///     The static hash code computation helper for this class.
        /// </summary>
        private static HashCodeBuilder<LevelLineParameter> HashCodeBuilder;

        /// <summary>
        /// The DataMember name, not the field name, is what a data contract serializer writes for
        /// this member. Renaming the field keeps the stored form; changing the Name string does
        /// not.
        /// </summary>
        [DataMember(Name = "bm")]
        private LevelLineBalanceMethod balanceMethod;

        /// <summary>
        /// Holds NaN from both constructors until a value passes the setter's checks.
        /// </summary>
        [DataMember(Name = "mllt")]
        private double maxLevelLineTolerance;

        /// <summary>
        /// Kept apart from the tolerance value and from parameter B; no code in this class combines
        /// them.
        /// </summary>
        [DataMember(Name = "mlltpa")]
        private double maxLevelLineToleranceParameterA;

        [DataMember(Name = "mlltpb")]
        private double maxLevelLineToleranceParameterB;

        /// <summary>
        /// False unless set; the builders read it as its own member.
        /// </summary>
        [DataMember(Name = "ullt")]
        private bool useLevelLineTolerance;

        /// <summary>
        /// Starts as NaN and is written through the setter only after the constraint passes.
        /// </summary>
        [DataMember(Name = "mhe")]
        private double maxHeightError;

        [DataMember(Name = "uhe")]
        private bool useHeightError;

        /// <summary>
        /// Starts as NaN; the unit is given only in the property summary and is not checked
        /// anywhere here.
        /// </summary>
        [DataMember(Name = "mdb")]
        private double maxDistanceBalance;

        [DataMember(Name = "udb")]
        private bool useDistanceBalance;

        [DataMember(Name = "mdod")]
        private double maxDoubleObservationDifference;

        [DataMember(Name = "udod")]
        private bool useDoubleObservationDifference;

        [DataMember(Name = "mstd")]
        private double maxStationDifference;

        [DataMember(Name = "ustd")]
        private bool useStationDifference;

        /// <summary>
        /// Starts as NaN. Its flag is stored in useSightDistance, and neither field is consulted
        /// when the other is set.
        /// </summary>
        [DataMember(Name = "msd")]
        private double maxSightDistance;

        [DataMember(Name = "usd")]
        private bool useSightDistance;

        /// <summary>
        /// The only Min-named limit. It starts as NaN like the others and has the same constraint
        /// in its setter.
        /// </summary>
        [DataMember(Name = "mgc")]
        private double minGroundClearance;

        [DataMember(Name = "ugc")]
        private bool useGroundClearance;

        [DataMember(Name = "mskd")]
        private double maxStakeoutDifference;

        [DataMember(Name = "uskd")]
        private bool useStakeoutDifference;

        [DataMember(Name = "mhs")]
        private double maxHeightSpread;

        [DataMember(Name = "uhs")]
        private bool useHeightSpread;

        [DataMember(Name = "mfhd")]
        private double maxFixedHeightDifference;

        [DataMember(Name = "ufhd")]
        private bool useFixedHeightDifference;

        /// <summary>
        /// Null until assigned. It holds a reference to the same object the caller passed in, and
        /// its DataMember name is upper case, unlike the other members.
        /// </summary>
        [DataMember(Name = "LSC")]
        private ILevelStaffCorrection levelStaffCorrection;

        /// <summary>
        /// False unless set; it is independent of whether levelStaffCorrection holds an object.
        /// </summary>
        [DataMember(Name = "ulsc")]
        private bool useLevelStaffCorrection;
    }
}

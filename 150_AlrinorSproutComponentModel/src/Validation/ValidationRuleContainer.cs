using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.ComponentModel.Validation
{
    /// <summary>
    /// Container struct for a validation rule which closely follows the implementation suggested
    /// in the MSDN documentation <see href="http://msdn.microsoft.com/en-us/library/ff421891.aspx">here</see>.
    /// Make sure that the validation root you supply will cover all the property paths. If the validation method
    /// throws any exception at runtime the results are undefined (currently implemented through error,
    /// but this behavior might change in the future).
    /// </summary>
    public sealed class ValidationRuleContainer
    {
        /// <summary>
        /// The validation method to invoke.
        /// </summary>
        private readonly Func<string> validationMethod;

        /// <summary>
        /// The validation root from where all of the validation target paths applies.
        /// </summary>
        private readonly object validationRoot;

        /// <summary>
        /// The targets where validation errors shall apply if a rule might break the validation.
        /// Should be specified on-demand in favor of runtime performance. Do note that the path
        /// is not checked for correct expression.
        /// </summary>
        private readonly ICollection<ValidationTargetPath> validationTargets;

        /// <summary>
        /// Initializes a new instance of the Alrinor.Sprout.ComponentModel.Validation.ValidationRuleContainer class.
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when one or more required arguments are null.</exception>
        /// <param name="validationRoot">The validation root.</param>
        /// <param name="validationMethod">The method that returns validation result.</param>
        /// <param name="validationTargets">The validation targets
        /// paths or objects on which validation applies.</param>
        public ValidationRuleContainer(object validationRoot, Func<string> validationMethod, params ValidationTargetPath[] validationTargets)
        {
            // Root is required because ToString resolves each target path against it to name the
            // target type.
            if (validationRoot == null) throw new ArgumentNullException(nameof(validationRoot));
            if (validationMethod == null) throw new ArgumentNullException(nameof(validationMethod));

            // The container never re-evaluates anything at construction; validation happens only
            // when ValidationMethod is invoked.
            this.validationRoot = validationRoot;
            this.validationMethod = validationMethod;
            // The params array is stored as given, with no copy and no null check; a null array is
            // kept, and ToString then throws when it enumerates the targets.
            this.validationTargets = validationTargets;
        }

        /// <summary>
        /// Gets a value indicating the validation method.
        /// </summary>
        /// <value>The validation method.</value>
        public Func<string> ValidationMethod
        {
            get { return this.validationMethod; }
        }

        /// <summary>
        /// Gets the validation root.
        /// </summary>
        /// <value>The validation root.</value>
        public object ValidationRoot
        {
            get { return this.validationRoot; }
        }

        /// <summary>
        /// Gets a value indicating the validation targets.
        /// </summary>
        /// <value>The validation targets.</value>
        public ICollection<ValidationTargetPath> ValidationTargets
        {
            get { return this.validationTargets; }
        }

        /// <summary>
        /// Factory method for constructing a rule which checks whether or not a double value is not NaN.
        /// </summary>
        /// <param name="root">The validation root.</param>
        /// <param name="propertyLambda">A lambda expression specifying the double- valued property.</param>
        /// <exception cref="ArgumentNullException">propertyLambda is null.</exception>
        /// <returns>A validation container rule.</returns>
        public static ValidationRuleContainer NotNaN(object root, Expression<Func<double>> propertyLambda)
        {
            // Root is not checked here; a null root is rejected by the constructor after the
            // lambda has been compiled.
            if (propertyLambda == null) throw new ArgumentNullException(nameof(propertyLambda));

            // Compiled once so each validation run reads the current property value without
            // rebuilding the expression.
            var getter = propertyLambda.Compile();
            // The path is Self, so the target property is taken to live directly on the root.
            var targetPath = new ValidationTargetPath(ObjectPath.Self);
            targetPath.AddProperty(propertyLambda);

            // The closure calls the getter on every run; the value is never cached, so later
            // changes to the property are seen.
            return new ValidationRuleContainer(root, () => CheckNotNaN(getter()), targetPath);
        }

        /// <summary>
        /// Factory method for constructing a rule which checks whether or not a nullable value is set.
        /// </summary>
        /// <typeparam name="TProperty">The type of the parameter being tested.</typeparam>
        /// <param name="root">The validation root.</param>
        /// <param name="propertyLambda">A lambda expression specifying a nullable property.</param>
        /// <exception cref="ArgumentNullException">propertyLambda is null.</exception>
        /// <returns>A validation container rule.</returns>
        public static ValidationRuleContainer NotNull<TProperty>(object root, Expression<Func<TProperty>> propertyLambda) where TProperty : class
        {
            if (propertyLambda == null) throw new ArgumentNullException(nameof(propertyLambda));

            // TProperty is limited to reference types, so a null result from the getter is a real
            // unset value.
            var getter = propertyLambda.Compile();
            var targetPath = new ValidationTargetPath(ObjectPath.Self);
            targetPath.AddProperty(propertyLambda);

            return new ValidationRuleContainer(root, () => CheckNotNull(getter()), targetPath);
        }

        /// <summary>
        /// Factory method for constructing a rule that checks whether the property value is positive.
        /// </summary>
        /// <typeparam name="T">The type of the parameter being tested, must be implement IComparable.</typeparam>
        /// <param name="root">The validation root.</param>
        /// <param name="propertyLambda">A lambda expression specifying the value needed to be checked with the value 0.</param>
        /// <exception cref="ArgumentNullException">propertyLambda is null.</exception>
        /// <returns>A validation container rule.</returns>
        public static ValidationRuleContainer Positive<T>(object root, Expression<Func<T>> propertyLambda) where T : struct, IComparable
        {
            if (propertyLambda == null) throw new ArgumentNullException(nameof(propertyLambda));

            // T is a value type, so the getter never yields null and CompareTo always gets a boxed
            // T.
            var getter = propertyLambda.Compile();

            var targetPath = new ValidationTargetPath(ObjectPath.Self);
            targetPath.AddProperty(propertyLambda);

            // Zero passes: only values strictly below default(T) fail, e.g. 0 returns null and -1
            // returns the positive message.
            return new ValidationRuleContainer(root, () => CheckPositive(getter()), targetPath);
        }

        /// <summary>
        /// Factory method for constructing a rule which defers evaluation to another function.
        /// </summary>
        /// <typeparam name="TProperty">The type of the parameter being tested.</typeparam>
        /// <param name="root">The validation root.</param>
        /// <param name="propertyLambda">A lambda expression specifying the property
        /// on which the the validation method should be invoked. Note that the type
        /// of the property have no influence on how the validationm method is
        /// performed; as this method is just a container for the method.</param>
        /// <param name="validationMethod">The validation method to invoke with
        /// the results if an error occurred.</param>
        /// <exception cref="ArgumentNullException">propertyLambda is null.</exception>
        /// <returns>A validation container rule.</returns>
        public static ValidationRuleContainer Simple<TProperty>(
            object root,
            Expression<Func<TProperty>> propertyLambda,
            Func<string> validationMethod)
        {
            // validationMethod is not checked here; null reaches the constructor and throws there.
            if (propertyLambda == null) throw new ArgumentNullException(nameof(propertyLambda));

            // The lambda is used only to name the target property; its type and value play no part
            // in validation.
            var targetPath = new ValidationTargetPath(ObjectPath.Self);
            targetPath.AddProperty(propertyLambda);

            return new ValidationRuleContainer(root, validationMethod, targetPath);
        }

        /// <summary>
        /// Factory method for constructing a rule which defers evaluation to another function.
        /// </summary>
        /// <param name="root">The validation root.</param>
        /// <param name="propertyName">The name of the target property, if root implements ICustomTypeDescriptor then
        /// consider the property name as a key to returned property proxy object and not the property nmae itself.</param>
        /// <param name="validationMethod">The validation method to invoke with
        /// the results if an error occurred.</param>
        /// <exception cref="ArgumentNullException">propertyName is null.</exception>
        /// <returns>A validation container rule.</returns>
        public static ValidationRuleContainer Simple(
            object root,
            string propertyName,
            Func<string> validationMethod)
        {
            // Empty names are rejected as well as null, both reported as ArgumentNullException.
            if (string.IsNullOrEmpty(propertyName)) throw new ArgumentNullException(nameof(propertyName));

            var targetPath = new ValidationTargetPath(ObjectPath.Self);
            // Added straight to the set, so a name differing only in case from one already present
            // is dropped.
            targetPath.TargetProperties.Add(propertyName);

            return new ValidationRuleContainer(root, validationMethod, targetPath);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Invokes the validation method on each call, so formatting the rule runs the check
            // and propagates any exception it throws; a passing rule ends with an empty text after
            // the colon.
            return string.Join(", ", from t in this.ValidationTargets select this.FormatValidationTarget(t)) + ": " + this.ValidationMethod();
        }

        private static string CheckNotNaN(double property)
        {
            // NaN is the marker for an unset double here, so it gets the same message as a null
            // reference.
            if (double.IsNaN(property))
            {
                return Properties.Resources.ValidationRule_Must_Be_Set;
            }

            // Null means the rule passed; any non-null string is the error text.
            return null;
        }

        private static string CheckPositive<T>(T property) where T : struct, IComparable
        {
            // Compares against default(T), the zero of numeric types, through the non-generic
            // IComparable.
            if (property.CompareTo(default(T)) < 0)
            {
                return Properties.Resources.ValidationRule_Must_Be_Positive;
            }

            return null;
        }

        private static string CheckNotNull(object property)
        {
            if (property == null)
            {
                return Properties.Resources.ValidationRule_Must_Be_Set;
            }

            return null;
        }

        private static string FormatValidationTarget(object validationRoot, object targetPath)
        {
            // TryGetLeaf resolves the path from the root; the result goes through GetSafeTypeName
            // so only a type name is shown. Several properties on one target are joined with
            // commas.
            return Alrinor.Sprout.Utility.Diagnostics.GetSafeTypeName(((IObjectPath)((ValidationTargetPath)targetPath).TargetPath).TryGetLeaf(validationRoot)) + "." + string.Join(", ", ((ValidationTargetPath)targetPath).TargetProperties) + ": ";
        }

        private string FormatValidationTarget(ValidationTargetPath t)
        {
            return FormatValidationTarget(this.ValidationRoot, t);
        }
    }
}
